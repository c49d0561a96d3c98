/*
 * Splits one line of delimited text into fields and joins fields back into such a line, with the
 * comment, quote, delimiter and space characters set per instance as strings in which every
 * character counts. ParseLine walks the line once with a small state machine and cuts each field
 * out of the line by its start index and length rather than copying characters. Unquote then folds
 * doubled quotes back into one. BuildLine uses only the first delimiter and the first quote of
 * those sets.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace RainbowData
{
    public sealed class Csv
    {
        /// <summary>
        /// Starting capacities only; the list and the builders grow past them.
        /// </summary>
        private const int BufferMax = 128;
        private const int LineLen = 6000;

        /// <summary>
        /// QuotedEnd follows a quote that may close the field or, if another quote comes next, be
        /// the first half of a doubled quote.
        /// </summary>
        private enum State { None = 0, Plain = 1, Quoted = 2, QuotedEnd = 3}

        /// <summary>
        /// Defaults: '#' starts a comment, double and single quotes open a field, and tab, comma,
        /// semicolon and pipe each end a field.
        /// </summary>
        public Csv()
        {
            this.Comment = "#";
            this.Quotes = "\"'";
            this.Delimiter = "\t,;|";
            this.Space = "";
        }

        /// <summary>
        /// Each of these strings is a set matched one character at a time, so a longer setting adds
        /// alternatives rather than a sequence.
        /// </summary>
        public string Comment
        {
            private get;
            set;
        }

        public string Quotes
        {
            private get;
            set;
        }

        public string Delimiter
        {
            private get;
            set;
        }

        public string Space
        {
            private get;
            set;
        }

        /// <summary>
        /// Example with the defaults: in 1,"a""b",c the quote at index 2 opens a field starting at
        /// 3, the quote at 7 leaves the state QuotedEnd, and the comma at 8 cuts 8 - 1 - 3 = 4
        /// characters, a""b, which Unquote turns into a"b; the fields are 1, a"b and c. A delimiter
        /// at the end of the line adds an empty last field.
        /// </summary>
        public List<string> ParseLine(string line)
        {
            List<string> ret = new List<string>(BufferMax);

            State iState = State.None;
            // Trailing space count of a plain field, reset by any other character; the cut length
            // subtracts it, and a delimiter or the line's end adds one after a closing quote so
            // the quote is dropped too.
            int iJitter = 0;
            // Quote that opened the current field, else '\0', which makes Unquote return the text
            // unchanged.
            char chQuote = '\0';

            // Start index of the current field; it stays -1 until a field or delimiter is seen, so
            // an empty line, or one holding only spaces or a comment, yields no field.
            int iStart = -1;

            StringBuilder sb = new StringBuilder(LineLen);

            bool bParse = true;
            int I = 0;
            for (; I < line.Length && bParse != false; ++I)
            {
                char ch = line[I];

                // Spaces are skipped, but fields are cut by index: leading ones fall before a
                // plain field's start, those inside quotes stay, and only in a plain field are
                // they counted so trailing ones can be dropped.
                if (Space.Contains(ch))
                {
                    if (State.Plain == iState)
                    {
                        iJitter++;
                    }
                    continue;
                }

                if (Comment.Contains(ch))
                {
									switch (iState)
									{
								// A comment between fields ends the line without adding a field,
								// even right after a delimiter.
								case State.None:
                                    bParse = false;
                                    break;
                                case State.Plain:
                                    bParse = false;
                                    iState = State.None;
                                    var itemPlain = line.Substring(iStart, I - iJitter - iStart);
                                    ret.Add(itemPlain);
                                    sb.Clear();
                                    break;
                                case State.QuotedEnd:
                                    bParse = false;
                                    iState = State.None;
                                    // Ends the quoted field at the comment, without its closing
                                    // quote.
                                    var itemQuoted = Unquote(line.Substring(iStart, I - iJitter - 1 - iStart), chQuote);
                                    ret.Add(itemQuoted);
                                    sb.Clear();
                                    break;
                                default:
                                    break;
                            }

                            continue;
                        }
                        if (Delimiter.Contains(ch))
                        {
									switch (iState)
									{
								// A delimiter between fields closes an empty one, as at the start
								// of the line or with two delimiters in a row.
								case State.None:
                                    ret.Add(sb.ToString());
                                    sb.Clear();
                                    iStart = I + 1;
                                    break;
                                case State.QuotedEnd:
                                case State.Plain:
                                    if (State.QuotedEnd == iState)
                                    {
                                        iJitter++;
                                    }
                                    iState = State.None;
                                    var item = Unquote(line.Substring(iStart, I - iJitter - iStart), chQuote);
                                    chQuote = '\0';
                                    ret.Add(item);
                                    sb.Clear();
                                    iStart = I + 1;
                                    iJitter = 0;
                                    break;
                                default:
                                    break;
                            }
                        }
                        else
                        {
                            // A quote right after a closing one turns back to Quoted: the pair is
                            // a doubled quote, kept in the text for Unquote.
                            if (chQuote == ch)
                            {
                                switch (iState)
                                {
                                    case State.Quoted:
                                        iState = State.QuotedEnd;
                                        break;
                                    case State.QuotedEnd:
                                        iState = State.Quoted;
                                        break;
                                    default:
                                        break;
                                }
                            }
                            else
                            {
                                // A quote opens a field only between fields; in a plain field, or
                                // in a field opened by the other quote, it stays text.
                                if (Quotes.Contains(ch))
                                {
                                    if (State.None == iState)
                                    {
                                        iState = State.Quoted;
                                        iStart = I + 1;
                                        chQuote = ch;
                                    }
                                }
                                else
                                {
                                    // Any other character starts a plain field here, and in every
                                    // state clears the space count, as the spaces before it are
                                    // not trailing.
                                    if (State.None == iState)
                                    {
                                        iState = State.Plain;
                                        iStart = I;
                                    }
                                    iJitter = 0;
                                }
                            }
                        }
                    }
                    // The last field is still open at the line's end and is added here unless a
                    // comment stopped the parse; a quoted field that is never closed runs to the
                    // end of the line.
                    if (bParse && iStart >= 0)
                    {
                        if (iState == State.QuotedEnd)
                        {
                            ++iJitter;
                        }
                        var item = Unquote(line.Substring(iStart, I - iJitter - iStart), chQuote);
							ret.Add(item);
                    }
                    return ret;
                }

                /// <summary>
                /// Turns each doubled quote of a quoted field back into one; a field opened by no
                /// quote ('\0') is returned as it is.
                /// </summary>
                private static string Unquote(string item, char quote)
                {
                    return quote == '\0' ? item : item.Replace(new string(quote, 2), quote.ToString());
                }

                /// <summary>
                /// Joins the fields with the first delimiter and quotes, with the first quote
                /// character, just the fields that hold that delimiter, doubling each quote inside
                /// them. With the defaults that delimiter is the tab, so a comma in a field is
                /// written bare. Example with Delimiter "," and Quotes set to a double quote: a,"b
                /// and c give "a,""b",c.
                /// </summary>
                public string BuildLine(IEnumerable<string> items)
                {
                    StringBuilder sb = new StringBuilder(LineLen);

                    if (Delimiter.Length == 0)
                    {
                        throw new ArgumentException("BuildLine: no delimiter character");
                    }
                    char chComma = Delimiter[0];
                    if (Quotes.Length == 0)
                    {
                        throw new ArgumentException("BuildLine: no quotation character");
                    }
                    char chQuote = Quotes[0];

                    foreach (string field  in items)
                    {
                        if (sb.Length > 0)
                        {
                            sb.Append(chComma);
                        }

                        if (field.Contains(chComma))
                        {
                            sb.Append(chQuote);
                            foreach (char ch in field)
                            {
                                if (ch == chQuote)
                                {
                                    sb.Append(chQuote);
                                }
                                sb.Append(ch);
                            }
                            sb.Append(chQuote);
                        }
                        else
                        {
                            sb.Append(field);
                        }
                    }
                    return sb.ToString();
                }
            }
        }
