/*
 * Lists two ways an archive buffer can be updated, numbered 0 and 1.
 */
namespace BelreTec
{
    public enum ArchiveBufferUpdateMethodEnum
    {
        RingBuffer,
        StopWhenFull
    }
}
