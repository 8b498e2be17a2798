using System;
using System.Windows.Input;

namespace IXVEVO.UserInterface.CSI.ViewModel
{
    /// <summary>
    /// A command that runs an action while a condition holds; Refresh tells the buttons that the
    /// condition may have changed.
    /// </summary>
    public class DelegateCommand : ICommand
    {
        private readonly Action m_execute;
        private readonly Func<bool> m_canExecute;

        public DelegateCommand(Action execute, Func<bool> canExecute)
        {
            m_execute = execute;
            m_canExecute = canExecute;
        }

        public event EventHandler CanExecuteChanged;

        public bool CanExecute(object parameter)
        {
            return m_canExecute();
        }

        public void Execute(object parameter)
        {
            if (m_canExecute())
            {
                m_execute();
            }
        }

        public void Refresh()
        {
            EventHandler handler = CanExecuteChanged;
            if (handler != null)
            {
                handler(this, EventArgs.Empty);
            }
        }
    }
}
