using System;
using System.Windows.Input;

namespace BpmMeasure.Helpers
{
    /// <summary>
    /// Command that always can run and runs the given action.
    /// </summary>
    class SimpleCommand : ICommand
    {
        private readonly Action _action;

        public SimpleCommand(Action action)
        {
            _action = action;
        }

        public event EventHandler CanExecuteChanged { add { } remove { } }

        public bool CanExecute(object parameter) => true;

        public void Execute(object parameter) => _action();
    }
}
