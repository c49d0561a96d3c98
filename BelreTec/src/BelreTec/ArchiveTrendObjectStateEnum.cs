/*
 * Lists five trend object states stored as short, numbered 0 to 4.
 */
namespace BelreTec
{
    public enum ArchiveTrendObjectStateEnum : short
    {
        Free,
        Running,
        Stop,
        Erased,
        Full
    }
}
