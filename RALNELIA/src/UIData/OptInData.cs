/*
 * An abstract base that holds three opt-in choices in plain backing fields; derived classes
 * inherit these properties and the constructor's defaults.
 */
using System.Windows;
using System.Windows.Controls;

namespace RALNELIA.UIData
{
    public abstract class OptInData
    {
        private bool _Participate;
        private string _TwoWeekReminder;
        private bool _Decline;

        public bool Participate
        {
            get { return _Participate; }
            set { _Participate = value; }    
        }
        public string TwoWeekReminder
        {
            get { return _TwoWeekReminder; }
            set { _TwoWeekReminder = value; }
        }
        public bool Decline
        {
            get { return _Decline; }
            set { _Decline = value; }
        }

        //Constructor
        public OptInData()
        {
            // The defaults mean not participating and not declining, with an empty reminder string
            // rather than null.
            Participate = false;
            TwoWeekReminder = "";
            Decline = false;
        }
    }
}
