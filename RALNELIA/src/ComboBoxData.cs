/*
 * Holds one selection from each of five enumerated survey categories, as a plain property bag with
 * no logic.
 */
using System.Windows;
using System.Windows.Controls;

namespace RALNELIA
{
    public class ComboBoxData
    {
        public WhereTypes WhereType { get; set; }
        public IndustryTypes IndustryType { get; set; }
        public PeopleTypes PeopleType { get; set; }
        public PrintersTypes PrintersType { get; set; }
        public UsedTypes UsedType { get; set; }
    }
}
