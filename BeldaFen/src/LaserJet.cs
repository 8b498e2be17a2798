namespace BeldaFen
{
    #region Supporting
    /// <summary>
    /// Enum for boolean formatting. 
    /// </summary>
    public enum BooleanFormat
    {
        /// <summary>
        /// OffOn is 0, the default for an unset field.
        /// </summary>
        OffOn,
        NoYes,
        DisabledEnabled,
        NotspecSet,
    };

    /// <summary>
    /// Enum for save and restore. 
    /// </summary>
    public enum SaveRestoreType
    {
        Save,
        Restore,
    };

    /// <summary>
    /// Enum for supplies. 
    /// </summary>
    public enum Supplies
    {
        /// <summary>
        /// Values follow declaration order, Black 0 through ImagingDrum 4, so inserting or
        /// reordering members changes stored numbers.
        /// </summary>
        Black,
        Cyan,
        Yellow,
        Magenta,
        ImagingDrum
    };
    #endregion
}
