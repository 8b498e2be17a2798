namespace RALNELIA
{
    /// <summary>
    /// Types which describe how and where the tool was used
    /// </summary>
    public enum UsedTypes
    {
        /// <summary>
        /// Numbering starts at 1, so the default value 0 matches no choice and stays distinct from
        /// every real answer.
        /// </summary>
        [LocalizableDescription("UsedChoice_01", typeof(Resources.Resource))]
        UsedChoice1 = 1,
        [LocalizableDescription("UsedChoice_02", typeof(Resources.Resource))]
        UsedChoice2 = 2,
        [LocalizableDescription("UsedChoice_03", typeof(Resources.Resource))]
        UsedChoice3 = 3,
        [LocalizableDescription("UsedChoice_04", typeof(Resources.Resource))]
        UsedChoice4 = 4,
        [LocalizableDescription("UsedChoice_05", typeof(Resources.Resource))]
        UsedChoice5 = 5
    }

    /// <summary>
    /// Types which describe where the main use of the tool was
    /// </summary>
    public enum WhereTypes
    {
        /// <summary>
        /// As in UsedTypes, values start at 1 and each key names an entry in Resources.Resource
        /// holding the translated text.
        /// </summary>
        [LocalizableDescription("WhereChoice_01", typeof(Resources.Resource))]
        WhereChoice1 = 1,
        [LocalizableDescription("WhereChoice_02", typeof(Resources.Resource))]
        WhereChoice2 = 2,
        [LocalizableDescription("WhereChoice_03", typeof(Resources.Resource))]
        WhereChoice3 = 3,
        [LocalizableDescription("WhereChoice_04", typeof(Resources.Resource))]
        WhereChoice4 = 4
    }
}
