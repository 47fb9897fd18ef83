namespace SpinnakerInstaller.ViewModel
{
    using System;
    using System.Windows.Input;

    /// <summary>
    /// A command that relays Execute and CanExecute to delegates. Without a predicate CanExecute
    /// is always true. The command parameter is passed on to the execute delegate.
    /// </summary>
    internal class RelayCommand : ICommand
    {
        private readonly Action<object> _execute;
        private readonly Func<bool> _canExecute;

        public RelayCommand(Action<object> execute) : this(execute, null) { }

        public RelayCommand(Action<object> execute, Func<bool> canExecute)
        {
            if (execute == null)
                throw new ArgumentNullException("execute");

            _execute = execute;
            _canExecute = canExecute;
        }

        /// <summary>
        /// Forwarded to CommandManager.RequerySuggested, which WPF raises after user input and after
        /// CommandManager.InvalidateRequerySuggested.
        /// </summary>
        public event EventHandler CanExecuteChanged
        {
            add
            {
                if (_canExecute != null)
                    CommandManager.RequerySuggested += value;
            }
            remove
            {
                if (_canExecute != null)
                    CommandManager.RequerySuggested -= value;
            }
        }

        public bool CanExecute(object parameter)
        {
            return (_canExecute == null || _canExecute());
        }

        public void Execute(object parameter)
        {
            _execute(parameter);
        }
    }
}
