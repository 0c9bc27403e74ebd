/*
 * Adapts a parameterless action, with an optional condition, to WPF's ICommand. The command
 * parameter is ignored in both methods.
 */
using System;
using System.Windows.Input;

namespace Brarovo.Front.Api.DeliveryNotificationPlugin.Service.Project.WPfWindows.Helpers
{
    internal class RelayCommand : ICommand
    {
        private readonly Action _execute;
        private readonly Func<bool>? _canExecute;

        public RelayCommand(Action execute, Func<bool>? canExecute = null)
        {
            _execute = execute ?? throw new ArgumentNullException(nameof(execute));
            _canExecute = canExecute;
        }

        /// <summary>
        /// Without a condition the command is always enabled.
        /// </summary>
        public bool CanExecute(object parameter) => _canExecute == null || _canExecute();

        public void Execute(object parameter) => _execute();

        public event EventHandler? CanExecuteChanged
        {
            // Handlers go to CommandManager.RequerySuggested, so WPF re-queries CanExecute on its
            // own input events.
            add => CommandManager.RequerySuggested += value;
            remove => CommandManager.RequerySuggested -= value;
        }
    }
}
