/*
 * Defines archive value status codes stored as short, with display text for most codes held in
 * Description attributes.
 */
namespace BelreTec
{
    using System.ComponentModel;

    public enum ArchiveValueStatusEnum : short
    {
        LogNONE = 0x0,
        GOOD = LogNONE,
        [Description("Trend Created")]
        LogNEW = 0x80,
        [Description("Trend Started")]
        LogSTART = 0x81,
        [Description("Trend Stopped")]
        LogSTOP = 130,
        [Description("Trend Erased")]
        LogERASED = 0x83,
        [Description("Application Start")]
        LogPOWERON = 0x84,
        [Description("Application Stop")]
        LogPOWERFAIL = 0x85,
        [Description("Reconfiguration")]
        LogRECONFIG = 0x86,
        [Description("Invalid")]
        LogFAIL = 0x87,
        [Description("Time Changed")]
        LogTIME_CHANGED = 0x88
    }
}
