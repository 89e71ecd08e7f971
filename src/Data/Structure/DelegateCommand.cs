/*
 * Wraps an action as a command whose Execute hands its parameter to that action and whose
 * CanExecute always answers true.
 */
using System;
using System.Windows.Input;

namespace MediaBase.Data.Structure
{
    /// <summary>A command that runs the given action; it can always execute.</summary>
    public class DelegateCommand : ICommand
    {
        private readonly Action<object> execute;

        public DelegateCommand(Action<object> execute)
        {
            this.execute = execute;
        }

        /// <summary>
        /// The answer never changes, so the event is never raised and added handlers are simply
        /// dropped.
        /// </summary>
        public event EventHandler CanExecuteChanged
        {
            add { }
            remove { }
        }

        public bool CanExecute(object parameter)
        {
            return true;
        }

        public void Execute(object parameter)
        {
            execute(parameter);
        }
    }
}
