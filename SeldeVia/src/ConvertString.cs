using System;
using System.Globalization;
using System.Numerics;
using System.Text;
using System.Text.RegularExpressions;

namespace RainbowData
{
    /// <summary>
    /// Convert string to in8, int16, int32 and int64 with determination of base 10 and base 16
    /// Implement base-N encoding with N up to the number of Basechars
    /// 
    /// </summary>
    public class ConvertString
    {
        /// <summary>
        /// The index of a character is its digit value; the length of this string is the largest
        /// base accepted and the default base for ToBase and FromBase, and reordering it changes
        /// every encoded string.
        /// </summary>
        private const string Basechars = @"0123456789ABCDEFGHIJKLMNOPQRSTUVWXYZ-_{}[]()";
        /// <summary>
        /// Convert string to int8
        /// </summary>
        /// <param name="strValue">The string to convert</param>
        /// <param name="iResult">Resulting value</param>
        /// <returns>True if it converts</returns>
        public static bool ToInt8(string strValue, ref sbyte iResult)
        {
            bool bRet = false;
            // The hex pattern requires a leading "0" and makes the "x" optional, so "0x7F", "07F"
            // and "0" all take this branch; decimal text such as "12" only reaches the second
            // pattern when it does not start with 0. The match is anchored at the start only, so
            // trailing text after the digits is ignored.
            Match m = Regex.Match(strValue, @"^0x?[0-9a-fA-F]{1,2}");
            if (m.Success)
            {
                // Convert.ToSByte with base 16 reads the bits as two's complement, so "0xFF"
                // yields -1 instead of failing, and a hex match always reports success.
                iResult = Convert.ToSByte(m.Value, 16);
                bRet = true;
            }
            else
            {
                // Only the leading sign and digits are taken, so "12abc" converts to 12; TryParse
                // then rejects values outside -128..127.
                m = Regex.Match(strValue, @"^[-+]?[0-9]+");
                if (m.Success)
                {
                    // On failure TryParse sets iResult to 0, so the default-taking overload
                    // returns 0 rather than its default for an out-of-range decimal.
                    bRet = SByte.TryParse(m.Value, out iResult);
                }
            }
            return bRet;
        }
        /// <summary>
        /// Convert string to int8
        /// </summary>
        /// <param name="strValue">The string to convert</param>
        /// <param name="iDefault">Default value if strValue does not convert</param>
        public static sbyte ToInt8(string strValue, sbyte iDefault)
        {
            // The default survives only when neither pattern matches; a decimal match that
            // overflows still overwrites it with 0.
            sbyte iRet = iDefault;
            ToInt8(strValue, ref iRet);
            return iRet;
        }
        /// <summary>
        /// Convert string to Int8
        /// </summary>
        /// <param name="strValue">The string to convert</param>
        /// <returns>sbyte</returns>
        public static sbyte ToInt8(string strValue)
        {
            sbyte iRet = 0;
            if (!ToInt8(strValue, ref iRet))
            {
                throw new FormatException(String.Format("Value={0}", strValue));
            }
            return iRet;
        }


        /// <summary>
        /// Convert string to Uint8
        /// </summary>
        /// <param name="strValue">The string to convert</param>
        /// <param name="iResult">Result of the conversion</param>
        /// <returns>True if it converts</returns>
        public static bool ToUInt8(string strValue, ref byte iResult)
        {
            bool bRet = false;
            // A leading "0" selects hex, so "010" is read as 16, not 10; at most two hex digits
            // are taken and the rest is ignored.
            Match m = Regex.Match(strValue, @"^0x?[0-9a-fA-F]{1,2}");
            if (m.Success)
            {
                iResult = Convert.ToByte(m.Value, 16);
                bRet = true;
            }
            else 
            {
                // No minus sign is accepted for unsigned values, so "-1" fails here.
                m = Regex.Match(strValue, @"^[+]?[0-9]+");
                if (m.Success)
                {
                    bRet = Byte.TryParse(m.Value, out iResult);
                }
            }
            
            return bRet;
        }

        /// <summary>
        /// Convert string to uint8
        /// </summary>
        /// <param name="strValue">The string to convert</param>
        /// <param name="uDefault">Default value to use of the string does not convert</param>
        /// <returns>byte value</returns>
        public static byte ToUInt8(string strValue, byte uDefault)
        {
            byte iRet = uDefault;
            ToUInt8(strValue, ref iRet);
            return iRet;
        }

        /// <summary>
        /// Convert strinng to uint8
        /// </summary>
        /// <param name="strValue">The string to convert</param>
        public static byte ToUInt8(string strValue)
        {
            byte iRet = 0;
            if (!ToUInt8(strValue, ref iRet))
            {
                throw new FormatException(String.Format("Value={0}", strValue));
            }
            return iRet;
        }

        /// <summary>
        /// Convert a string to int16
        /// </summary>
        /// <param name="strValue">The string to convert</param>
        /// <param name="iResult">Resultant int16</param>
        /// <returns>True if it converts</returns>
        public static bool ToInt16(string strValue, ref Int16 iResult)
        {
            bool bRet = false;
            // Up to four hex digits are read; "0xFFFF" becomes -1 through two's complement, and a
            // fifth digit is silently dropped.
            Match m = Regex.Match(strValue, @"^0x?[0-9a-fA-F]{1,4}");
            if (m.Success)
            {
                iResult = Convert.ToInt16(m.Value, 16);
                bRet = true;
            }
            else
            {
                m = Regex.Match(strValue, @"^[-+]?[0-9]+");
                if (m.Success)
                {
                    bRet = Int16.TryParse(m.Value, out iResult);
                }
            }
            return bRet;
        }

        /// <summary>
        /// Convert a string to an int16
        /// </summary>
        /// <param name="strValue">The string to convert</param>
        /// <param name="iDefault">Default value to use if strValue not convert</param>
        /// <returns>int16 value</returns>
        public static Int16 ToInt16(string strValue, Int16 iDefault)
        {
            Int16 iRet = iDefault;
            ToInt16(strValue, ref iRet);
            return iRet;
        }

        /// <summary>
        /// Convert string to int16
        /// </summary>
        /// <param name="strValue">The string to convert</param>
        /// <returns>Int16</returns>
        public static Int16 ToInt16(string strValue)
        {
            Int16 iRet = 0;
            if (!ToInt16(strValue, ref iRet))
            {
                throw new FormatException(String.Format("Value={0}", strValue));
            }
            return iRet;
        }


        /// <summary>
        /// Convert a string to uint16
        /// </summary>
        /// <param name="strValue">The string to convert</param>
        /// <param name="iResult">Resultant uint16</param>
        /// <returns>True if it converts</returns>
        public static bool ToUInt16(string strValue, ref UInt16 iResult)
        {
            bool bRet = false;
            // With the x optional, "0123" is parsed as hex 0x123, which matters to callers passing
            // zero-padded decimal text.
            Match m = Regex.Match(strValue, @"^0x?[0-9a-fA-F]{1,4}");
            if (m.Success)
            {
                iResult = System.Convert.ToUInt16(m.Value, 16);
                bRet = true;
            }
            else
            {
                m = Regex.Match(strValue, @"^[+]?[0-9]+");
                if (m.Success)
                {
                    bRet = UInt16.TryParse(m.Value, out iResult);
                }
            }
            return bRet;
        }

        /// <summary>
        /// Convert a string to an uint16
        /// </summary>
        /// <param name="strValue">The string to convert</param>
        /// <param name="uDefault">Default value to use if strValue not convert</param>
        /// <returns>uint16 value</returns>
        public static UInt16 ToUInt16(string strValue, UInt16 uDefault)
        {
            UInt16 iRet = uDefault;
            ToUInt16(strValue, ref iRet);
            return iRet;
        }

        /// <summary>
        /// Converst a string to uint16
        /// </summary>
        /// <param name="strValue">The string to convert</param>
        /// <returns>UInt16</returns>
        public static UInt16 ToUInt16(string strValue)
        {
            UInt16 iRet = 0;
            if (!ToUInt16(strValue, ref iRet))
            {
                throw new FormatException(String.Format("Value={0}", strValue));
            }
            return iRet;
        }


        /// <summary>
        /// Convert a string to int32
        /// </summary>
        /// <param name="strValue">The string to convert</param>
        /// <param name="iResult">Resultant int32</param>
        /// <returns>True if it converts</returns>
        public static bool ToInt32(string strValue, ref Int32 iResult)
        {
            bool bRet = false;
            // Eight hex digits at most; "0x80000000" yields Int32.MinValue rather than
            // overflowing.
            Match m = Regex.Match(strValue, @"^0x?[0-9a-fA-F]{1,8}");
            if (m.Success)
            {
                iResult = Convert.ToInt32(m.Value, 16);
                bRet = true;
            }
            else
            {
                m = Regex.Match(strValue, @"^[-+]?[0-9]+");
                if (m.Success)
                {
                    bRet = Int32.TryParse(m.Value, out iResult);
                }
            }
            return bRet;
        }

        /// <summary>
        /// Convert a string to an int32
        /// </summary>
        /// <param name="strValue">The string to convert</param>
        /// <param name="iDefault">Default value to use if strValue not convert</param>
        /// <returns>int32 value</returns>
        public static Int32 ToInt32(string strValue, Int32 iDefault)
        {
            Int32 iRet = iDefault;
            ToInt32(strValue, ref iRet);
            return iRet;
        }

        /// <summary>
        /// Convert string to int32
        /// </summary>
        /// <param name="strValue">The string to convert</param>
        /// <returns>Int32</returns>
        public static Int32 ToInt32(string strValue)
        {
            Int32 iRet = 0;
            if (!ToInt32(strValue, ref iRet))
            {
                throw new FormatException(String.Format("Value={0}", strValue));
            }
            return iRet;
        }

        /// <summary>
        /// Convert a string to uint32
        /// </summary>
        /// <param name="strValue">The string to convert</param>
        /// <param name="iResult">Resultant uint32</param>
        /// <returns>True if it converts</returns>
        public static bool ToUInt32(string strValue, ref UInt32 iResult)
        {
            bool bRet = false;
            Match m = Regex.Match(strValue, @"^0x?[0-9a-fA-F]{1,8}");
            if (m.Success)
            {
                iResult = System.Convert.ToUInt32(m.Value, 16);
                bRet = true;
            }
            else
            {
                m = Regex.Match(strValue, @"^[+]?[0-9]+");
                if (m.Success)
                {
                    bRet = UInt32.TryParse(m.Value, out iResult);
                }
            }
            return bRet;
        }

        /// <summary>
        /// Convert a string to an uint32
        /// </summary>
        /// <param name="strValue">The string to convert</param>
        /// <param name="uDefault">Default value to use if strValue not convert</param>
        /// <returns>uint32 value</returns>
        public static UInt32 ToUInt32(string strValue, UInt32 uDefault)
        {
            UInt32 iRet = uDefault;
            ToUInt32(strValue, ref iRet);
            return iRet;
        }

        /// <summary>
        /// Converst a string to uint32
        /// </summary>
        /// <param name="strValue">The string to convert</param>
        /// <returns>UInt32</returns>
        public static UInt32 ToUInt32(string strValue)
        {
            UInt32 iRet = 0;
            if (!ToUInt32(strValue, ref iRet))
            {
                throw new FormatException(String.Format("Value={0}", strValue));
            }
            return iRet;
        }


        /// <summary>
        /// Convert a string to int64
        /// </summary>
        /// <param name="strValue">The string to convert</param>
        /// <param name="lResult">Resultant int64</param>
        /// <returns>True if it converts</returns>
        static bool           ToInt64(string strValue, ref Int64 lResult)
        {
            bool bRet = false;
            // Sixteen hex digits at most, so "0x" followed by seventeen digits converts only the
            // first sixteen.
            Match m = Regex.Match(strValue, @"^0x?[0-9a-fA-F]{1,16}");
            if (m.Success)
            {
                lResult = Convert.ToInt64(m.Value, 16);
                bRet = true;
            }
            else
            {
                m = Regex.Match(strValue, @"^[-+]?[0-9]+");
                if (m.Success)
                {
                    bRet = Int64.TryParse(m.Value, out lResult);
                }
            }
            return bRet;
        }

        /// <summary>
        /// Convert a string to an int64
        /// </summary>
        /// <param name="strValue">The string to convert</param>
        /// <param name="lDefault">Default value to use if strValue not convert</param>
        /// <returns>int64 value</returns>
        public static Int64 ToInt64(string strValue, Int64 lDefault)
        {
            Int64 iRet = lDefault;
            ToInt64(strValue, ref iRet);
            return iRet;
        }

        /// <summary>
        /// Convert string to int64
        /// </summary>
        /// <param name="strValue">The string to convert</param>
        /// <returns>Int64</returns>
        public static Int64 ToInt64(string strValue)
        {
            Int64 iRet = 0;
            if (!ToInt64(strValue, ref iRet))
            {
                throw new FormatException(String.Format("Value={0}", strValue));
            }
            return iRet;
        }

        /// <summary>
        /// Convert a string to uint64
        /// </summary>
        /// <param name="strValue">The string to convert</param>
        /// <param name="lResult">Resultant uint64</param>
        /// <returns>True if it converts</returns>
        public static bool ToUInt64(string strValue, ref UInt64 lResult)
        {
            bool bRet = false;
            Match m = Regex.Match(strValue, @"^0x?[0-9a-fA-F]{1,16}");
            if (m.Success)
            {
                lResult = System.Convert.ToUInt64(m.Value, 16);
                bRet = true;
            }
            else
            {
                m = Regex.Match(strValue, @"^[+]?[0-9]+");
                if (m.Success)
                {
                    bRet = UInt64.TryParse(m.Value, out lResult);
                }
            }
            return bRet;
        }

        /// <summary>
        /// Convert a string to an uint64
        /// </summary>
        /// <param name="strValue">The string to convert</param>
        /// <param name="uDefault">Default value to use if strValue not convert</param>
        /// <returns>uint64 value</returns>
        public static UInt64 ToUInt64(string strValue, UInt64 uDefault)
        {
            UInt64 iRet = uDefault;
            ToUInt64(strValue, ref iRet);
            return iRet;
        }

        /// <summary>
        /// Converst a string to uint64
        /// </summary>
        /// <param name="strValue">The string to convert</param>
        /// <returns>UInt64</returns>
        public static UInt64 ToUInt64(string strValue)
        {
            UInt64 iRet = 0;
            if (!ToUInt64(strValue, ref iRet))
            {
                throw new FormatException(String.Format("Value={0}", strValue));
            }
            return iRet;
        }

        /// <summary>
        /// Convert string to double using the en-US culture
        /// </summary>
        public static bool    ToDouble(string strValue, out double dDefault)
        {
            // A fixed culture keeps "." as the decimal separator whatever the machine locale is,
            // so stored text parses the same everywhere.
            CultureInfo enUS = CultureInfo.GetCultureInfoByIetfLanguageTag("en-US");
            return Double.TryParse(strValue, NumberStyles.Float, enUS, out dDefault);
        }

        /// <summary>
        /// Convert string to double
        /// </summary>
        public static double    ToDouble(string strValue, double dDefault)
        {
            double res;
            if (!ToDouble(strValue, out res))
            {
                // On failure TryParse leaves res at 0, so the fallback must be assigned
                // explicitly.
                res = dDefault;
            }
            return res;
        }

        public static double    ToDouble(string strValue)
        {
            double res;
            if (!ToDouble(strValue, out res))
            {
                throw new FormatException(String.Format("Value={0}", strValue));
            }
            return res;
        }
        /// <summary>
        /// Convert double to string
        /// </summary>
        public static new string ToString(double dValue)
        {
            return dValue.ToString(null, CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Convert string to float using the en-US culture.
        /// </summary>
        public static bool    ToSingle(string strValue, out float fDefault)
        {
            CultureInfo enUS = CultureInfo.GetCultureInfoByIetfLanguageTag("en-US");
            return float.TryParse(strValue, NumberStyles.Float, enUS, out fDefault);
        }
        /// <summary>
        /// Convert string to float
        /// </summary>
        public static float    ToSingle(string strValue, float fDefault)
        {
            float res;
            if (!ToSingle(strValue, out res))
            {
                res = fDefault;
            }
            return res;
        }

        public static float    ToSingle(string strValue)
        {
            float res;
            if (!ToSingle(strValue, out res))
            {
                throw new FormatException(String.Format("Value={0}", strValue));
            }
            return res;
        }
        /// <summary>
        /// Convert float value to string
        /// </summary>
        public static new string ToString(float fValue)
        {
            return fValue.ToString(null, CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Convert a byte array to a string representation of the specified base value.  Default and max base value is the number of Basechars.
        /// </summary>
        /// <param name="source">The byte array to convert to a base string</param>
        /// <param name="baseval">The numeric base to convert, default is the max defined base</param>
        /// <param name="targetlen">Required minimum length of the resultant string, which is right justified, or 0 for no minimum</param>
        /// <returns>The resultant base string representation of source</returns>
        public static string    ToBase(byte[] source, byte baseval = 0, int targetlen = 0)
        {
            // Zero means the default, so any value from 2 to the length of Basechars is accepted;
            // a base of 1 would never end the loop below for a nonzero value, so it is refused.
            if (baseval > Basechars.Length || baseval == 1)
                throw new ArgumentOutOfRangeException("baseval", String.Format("max base value is {0}", Basechars.Length));
            int @base = baseval > 0 ? baseval : Basechars.Length;
            // BigInteger reads its bytes as little-endian, so on a big-endian host the caller's
            // array is reversed in place and stays reversed after the call.
            if (!BitConverter.IsLittleEndian)
                Array.Reverse(source);
            // A zero byte is appended so the top bit of the last byte is not read as a sign, and
            // input such as { 0xFF } is encoded as 255.
            byte[] unsignedSource = new byte[source.Length + 1];
            Array.Copy(source, unsignedSource, source.Length);
            BigInteger @value = new BigInteger(unsignedSource);
            StringBuilder sb = new StringBuilder(source.Length * 2);
            BigInteger remainder;
            // An all-zero or empty source leaves the builder empty, giving "" unless targetlen
            // pads it.
            while (@value != 0)
            {
                @value = BigInteger.DivRem(@value, @base, out remainder);
                // The remainder takes the sign of the dividend, so Math.Abs keeps the index in
                // range for negative values.
                sb.Insert(0, Basechars[Math.Abs((int)remainder)]);
            }
            if (targetlen > 0 && sb.Length < targetlen)
                sb.Insert(0, new string(Basechars[0], targetlen - sb.Length));
            return sb.ToString();
        }

        /// <summary>
        /// Converts the string representation of a base N encoded number to its byte array equivalent.  
        /// The source must have been previously encoded with base N enocoding.  
        /// Base N values up to the number of Basechars, which is also the default.
        /// </summary>
        public static byte[]    FromBase(string source, byte baseval = 0)
        {
            if (baseval > Basechars.Length)
                throw new ArgumentOutOfRangeException("baseval", String.Format("max base value is {0}", Basechars.Length));
            int @base = baseval > 0 ? baseval : Basechars.Length;
            BigInteger @value = new BigInteger();
            int ix;
            // Each character shifts the value one digit left before its own digit is added.
            // Example: "1A" in base 16 gives 1*16+10 = 26.
            foreach (var c in source)
            {
                @value *= @base;
                // The lookup is case-sensitive, so lowercase letters are rejected even in base 16.
                ix = Basechars.IndexOf(c);
                if (ix < 0 || ix >= @base)
                    throw new ArgumentOutOfRangeException("source", String.Format("source string contains invalid character for base{0} conversion", @base));
                @value += ix;
            }
            // The result is little-endian with a sign byte added when the top bit is set, so its
            // length can differ from the array that was encoded; an empty source gives { 0 }.
            return @value.ToByteArray();
        }
    }
}
