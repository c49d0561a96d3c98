namespace RainbowData
{
	/// <summary>
	/// ENUM MDT_DATATYPES
	/// </summary>
	public enum MDT_DATATYPES : byte
	{
        MDT_STR16 = 0,
        MDT_STR6 = 1,
        MDT_STR40 = 2,
        MDT_STR80 = 3,
        MDT_BOOL = 4,
        MDT_WORD = 5,
        MDT_WORD15 = 6,
        MDT_ACCESS = 7,
        MDT_FLOAT = 8,
        MDT_LONG = 9,
        MDT_ULONG = 10,
        MDT_INT = 11,
        MDT_STR20 = 12,
        MDT_DOUBLE = 13,
        MDT_TIME = 14,
        MDT_DATE = 15,
        MDT_WNDAY = 16,
        /// <summary>
        /// The last two values sit at the top of the byte range, away from the numbered types.
        /// </summary>
        MDT_EMPTY = 0xfe,
        MDT_UNKNOWN = 0xff
	}
}
