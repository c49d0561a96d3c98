/*
 * Gives four CSV header field names the indices 0 to 3.
 */
namespace BelreTec
{
    public enum ArchiveCSVHeaderFieldsEnum
    {
        ObjectIDMemberID = 0,
        Name = 1,
        EngUnit = 2,
        EngUnitText = 3
    }
}
