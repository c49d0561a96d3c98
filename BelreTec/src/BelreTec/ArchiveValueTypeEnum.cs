/*
 * Lists three archive value types stored as short, numbered 0 to 2.
 */
namespace BelreTec
{
    public enum ArchiveValueTypeEnum : short
    {
        TT_UNKNOWN = 0,
        TT_VALUE = 1,
        TT_STATUS = 2
    }
}
