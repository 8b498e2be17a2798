/*
 * Defines the industry, people and printer answer sets as enums whose members pair a number with a
 * LocalizableDescription key. The screen shows the localized text, and the code compares only the
 * numbers. FillChoices in QuestionsPage1 turns each member into one combo item, with the prompt as
 * value 0.
 */
using System.Windows;
using System.Windows.Controls;

namespace RALNELIA
{
    /// <summary>
    /// Members are numbered from 1, so the default value 0 matches no member. Each description is a
    /// resource key, resolved through RALNELIA.Resources.Resource on first read.
    /// </summary>
    public enum IndustryTypes
    {
        /// <summary>
        /// FillChoices reads index [0] of each member's LocalizableDescription attributes, so every
        /// member needs at least one; a member without one makes that read throw when the form is
        /// built.
        /// </summary>
        [LocalizableDescription("IndustryChoice_01", typeof(RALNELIA.Resources.Resource))]
        IndustryChoice1 = 1,
        
        /// <summary>
        /// The handlers in QuestionsPage1 enable submit only for values of 2 or more, so
        /// IndustryChoice1 is the one listed industry answer that keeps submit off.
        /// </summary>
        [LocalizableDescription("IndustryChoice_02", typeof(RALNELIA.Resources.Resource))]
        IndustryChoice2 = 2,

        [LocalizableDescription("IndustryChoice_03", typeof(RALNELIA.Resources.Resource))]
        IndustryChoice3 = 3,

        [LocalizableDescription("IndustryChoice_04", typeof(RALNELIA.Resources.Resource))]
        IndustryChoice4 = 4,

        [LocalizableDescription("IndustryChoice_05", typeof(RALNELIA.Resources.Resource))]
        IndustryChoice5 = 5,

        [LocalizableDescription("IndustryChoice_06", typeof(RALNELIA.Resources.Resource))]
        IndustryChoice6 = 6,

        [LocalizableDescription("IndustryChoice_07", typeof(RALNELIA.Resources.Resource))]
        IndustryChoice7 = 7,

        [LocalizableDescription("IndustryChoice_08", typeof(RALNELIA.Resources.Resource))]
        IndustryChoice8 = 8,

        [LocalizableDescription("IndustryChoice_09", typeof(RALNELIA.Resources.Resource))]
        IndustryChoice9 = 9,

        [LocalizableDescription("IndustryChoice_10", typeof(RALNELIA.Resources.Resource))]
        IndustryChoice10 = 10,

        [LocalizableDescription("IndustryChoice_11", typeof(RALNELIA.Resources.Resource))]
        IndustryChoice11 = 11,

        [LocalizableDescription("IndustryChoice_12", typeof(RALNELIA.Resources.Resource))]
        IndustryChoice12 = 12,

        [LocalizableDescription("IndustryChoice_13", typeof(RALNELIA.Resources.Resource))]
        IndustryChoice13 = 13,
    }

    /// <summary>
    /// Answers to the people question, asked only when the second question's index 3 is chosen; its
    /// value must be at least 2, together with industry, to enable submit.
    /// </summary>
    public enum PeopleTypes
    {
        /// <summary>
        /// Value 1 fails the &gt;= 2 test, so choosing PeopleChoice1 disables submit.
        /// </summary>
        [LocalizableDescription("PeopleChoice_01", typeof(RALNELIA.Resources.Resource))]
        PeopleChoice1 = 1,
        
        [LocalizableDescription("PeopleChoice_02", typeof(RALNELIA.Resources.Resource))]
        PeopleChoice2 = 2,

        [LocalizableDescription("PeopleChoice_03", typeof(RALNELIA.Resources.Resource))]
        PeopleChoice3 = 3,

        [LocalizableDescription("PeopleChoice_04", typeof(RALNELIA.Resources.Resource))]
        PeopleChoice4 = 4,

        [LocalizableDescription("PeopleChoice_05", typeof(RALNELIA.Resources.Resource))]
        PeopleChoice5 = 5,

        [LocalizableDescription("PeopleChoice_06", typeof(RALNELIA.Resources.Resource))]
        PeopleChoice6 = 6,

        [LocalizableDescription("PeopleChoice_07", typeof(RALNELIA.Resources.Resource))]
        PeopleChoice7 = 7,
    }

    /// <summary>
    /// Answers to the printer count question, shown for the second question's indexes 1 and 2.
    /// </summary>
    public enum PrintersTypes
    {
        /// <summary>
        /// PrintersChoice1 fails the &gt;= 2 test in both branches that read the printer count.
        /// </summary>
        [LocalizableDescription("PrintersChoice_01", typeof(RALNELIA.Resources.Resource))]
        PrintersChoice1 = 1,
        
        [LocalizableDescription("PrintersChoice_02", typeof(RALNELIA.Resources.Resource))]
        PrintersChoice2 = 2,

        [LocalizableDescription("PrintersChoice_03", typeof(RALNELIA.Resources.Resource))]
        PrintersChoice3 = 3,

        [LocalizableDescription("PrintersChoice_04", typeof(RALNELIA.Resources.Resource))]
        PrintersChoice4 = 4,

        [LocalizableDescription("PrintersChoice_05", typeof(RALNELIA.Resources.Resource))]
        PrintersChoice5 = 5,

        [LocalizableDescription("PrintersChoice_06", typeof(RALNELIA.Resources.Resource))]
        PrintersChoice6 = 6,
    }
}
