/*
 * Adapts an Action to ICommand. CanExecute returns the fixed flag given at construction. The async
 * lambdas passed in become async void actions, so Execute returns at their first await.
 */
using System;
using System.Windows.Input;

namespace ValdeDor.ViewModels
{
    public class CommandHandler : ICommand
    {
        private Action _action;
        private bool _canExecute;

        public CommandHandler(Action action, bool canExecute)
        {
            _action = action;
            _canExecute = canExecute;
        }

        public bool CanExecute(object parameter)
        {
            return _canExecute;
        }

        public event EventHandler CanExecuteChanged;

        public void Execute(object parameter)
        {
            _action();
        }
    }
}
