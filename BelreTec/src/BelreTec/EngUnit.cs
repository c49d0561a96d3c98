/*
 * Lists engineering unit modes 0 to 3, plus None at -1.
 */
namespace BelreTec
{
    public enum EngUnit
    {
        Default = 0,
        Enable = 1,
        Metric = 2,
        Imperial = 3,
        None = -1
    }
}
