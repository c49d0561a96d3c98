namespace RainbowData
{
    /// <summary>
    /// Change-of-value handling of a member or watch item. Cov1, None and Cov2 keep the server's
    /// member codes (0 Value, 2 No, 3 Value2); the others are the watch item's own settings.
    /// </summary>
    public enum CovType
    {
        Cov1 = 0,
        None = 2,
        Cov2 = 3,
        Low,
        High,
        Ignore,
        Auto,
        External,
        Events,
        /// <summary>
        /// Names in the watch files of the older version.
        /// </summary>
        Trigger = Events,
        Light = Low,
        HeavyLight = High
    }

    /// <summary>
    /// Index into Strings.ListTypes beyond the data type names, which are indexed by MDT_DATATYPES.
    /// </summary>
    public enum MemberValueType
    {
        Cov = 26
    }
}
