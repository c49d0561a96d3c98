/*
 * Gives byte codes for data types. The codes run 0 through 25 in sequence, with 0xFE and 0xFF for
 * empty and unknown. The later alias names reuse values of earlier members, so parsing either name
 * yields the same code, while ToString on a shared value may return either name.
 */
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
        MDT_BACDATE = 17,
        MDT_BACWEEK = 18,
        VT_BIT_2 = 19,
        VT_BIT_4 = 20,
        VT_I1 = 21,
        VT_UI1 = 22,
        BACnetObjectidentifier = 23,
        BACnetObjectpropertyreference = 24,
        BACnetRecipient = 25,
        /// <summary>
        /// Other names of the same codes.
        /// </summary>
        MDT_REAL32 = MDT_FLOAT,
        MDT_UNSIGNED = MDT_ULONG,
        VT_BIT_1 = MDT_BOOL,
        VT_I2 = MDT_INT,
        VT_UI2 = MDT_WORD,
        VT_DATE = MDT_DATE,
        BacnetTime = MDT_TIME,
        BacnetDate = MDT_BACDATE,
        BacnetDateRange = MDT_BACWEEK,
        /// <summary>
        /// These two sit outside the contiguous 0 to 25 range, so they can never collide with a
        /// sequential type code.
        /// </summary>
        MDT_EMPTY = 0xfe,
        MDT_UNKNOWN = 0xff
	}
}
