/*
 * Gives CSV data fields indices; pairs of names share 2 and 3.
 */
namespace BelreTec
{
    public enum ArchiveCSVDataFieldsEnum
    {
        DateTime = 0,
        OLEDateTime = 1,
        SequenceNumber = 2,
        EngineeringUnit = 2,
        Dimension = 3,
        Type = 3,
        Value = 4
    }
}
