/*
 * Checks Csv line splitting and joining. ParseLine cuts at an unquoted # and keeps the spaces
 * before it, keeps empty fields at either end, and lets a quoted field hold the delimiter and a
 * doubled quote; a comment-only line yields no fields. BuildLine quotes only fields that hold the
 * delimiter, and its output parses back to the same list.
 */
using RainbowData;
using System.Collections.Generic;
using Xunit;

namespace Tests
{
    public class CsvTests
    {
        [Fact]
        public void ParseLineSplitsQuotesAndStopsAtComment()
        {
            var csv = new Csv();
            Assert.Equal(new List<string> { "a", "b " }, csv.ParseLine("a,b # x"));
            Assert.Equal(new List<string> { "", "a", "" }, csv.ParseLine(",a,"));
            Assert.Equal(new List<string> { "x,y", "it\"s" }, csv.ParseLine("\"x,y\",\"it\"\"s\""));
            Assert.Equal(new List<string> { "x,y" }, csv.ParseLine("\"x,y\"# z"));
            Assert.Empty(csv.ParseLine("# only a comment"));
        }

        [Fact]
        public void BuildLineQuotesOnlyFieldsWithTheDelimiterAndParsesBack()
        {
            var csv = new Csv { Delimiter = ",", Quotes = "\"" };
            Assert.Equal("a,\"b,\"\"c\",", csv.BuildLine(new List<string> { "a", "b,\"c", "" }));
            var items = new List<string> { "a", "b,c", "d" };
            Assert.Equal(items, csv.ParseLine(csv.BuildLine(items)));
        }
    }
}
