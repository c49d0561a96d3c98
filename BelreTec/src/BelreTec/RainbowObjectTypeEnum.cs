/*
 * Numbers serializable object types by declaration order, STR16 = 0 through STR20 = 12.
 */
namespace BelreTec
{
    using System;

    [Serializable]
    public enum RainbowObjectTypeEnum
    {
        STR16,
        STR6,
        STR40,
        STR80,
        BOOL,
        WORD,
        WORD15,
        ACCESS,
        FLOAT,
        LONG,
        ULONG,
        INT,
        STR20
    }
}
