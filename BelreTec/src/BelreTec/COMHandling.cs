namespace SeldeVia.COMHandling
{
    /// <summary>
    /// Result of the archive's ReadValuesFinished2 event; 0 ends a read without error and 1 is a
    /// cancel, as Program's handlers read it.
    /// </summary>
    public enum ReadValuesConstants
    {
        Finished = 0,
        Error = 2,
        Unlimited = -1
    }

    /// <summary>
    /// EnumType of a member's instance data; 1 marks the dimension text in EnumText.
    /// </summary>
    public enum RainbowMemberEnumType
    {
        RMT_EnumText = 1
    }

    /// <summary>
    /// Text member ids for GetText; 269 gives the object's name, as Communication reads it.
    /// </summary>
    public enum RainbowMemberTextType
    {
        RMTT_ObjectDescr = 269
    }
}
