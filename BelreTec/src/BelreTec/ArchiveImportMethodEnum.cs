/*
 * Lists three archive import methods, implicitly numbered 0 to 2.
 */
namespace BelreTec
{
    public enum ArchiveImportMethodEnum
    {
        Communication,
        SDCard,
        FTP
    }
}
