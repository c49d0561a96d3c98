/*
 * Lists two archive update methods with explicit values 0 and 1.
 */
namespace BelreTec
{
    public enum ArchiveUpdateMethodEnum
    {
        COV = 0,
        Cycle = 1
    }
}
