namespace Com.HP.EVRARIA.InstanceFinderLib
{
    using System.Collections.Generic;

    /// <summary>
    /// basic <c>InstanceFinder</c> winform dialog member functions.
    /// </summary>
    /// <include file='Doc/InstanceFinderLib.xml' path='InstanceFinderLib/interfacefs[@name="IInstanceFinder"]/*' />
    public interface IInstanceFinder
    {
        /// <summary>
        /// Holds the rows built by DeviceList.CreateDisplayList that the dialog shows.
        /// </summary>
        List<CListRow> _displayList { get; set; }
        /// <summary>
        /// gets @value
        /// </summary>
        string _selection { get; set; }
    }

    /// <summary>
    /// basic <c>InstanceFinder</c> console functions needed by the Dialog if using ConsoleSelect
    /// </summary>
    public interface IInstanceFinderConsole
    {
        /// <summary>
        /// <c>SelectItem</c> selects an item programmatically in a console interface.<br/>
        /// This is used, for example, by InstanceFinderConsole.<br/>
        /// It is used to double check that the user chooses a valid entry.
        /// </summary>
        /// <param name="itemNumber">the index (into the spinner table item list) of the desired device to be chosen.</param>
        void SelectItem(int itemNumber);

        /// <summary>
        /// <c>SetDialogResult</c> The return value for the consolemode.<br/>
        /// </summary>
        /// <param name="val">either negative one, cancel, or zero, OK</param>
        void SetDialogResult(int val);
    }
}
