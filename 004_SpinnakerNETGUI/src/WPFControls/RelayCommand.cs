namespace SpinnakerNET.GUI.WPFControls
{
    using System;
    using System.Diagnostics;
    using System.Windows.Input;

    /// <summary>
    /// A command whose sole purpose is to 
    /// relay its functionality to other
    /// objects by invoking delegates. The
    /// default return value for the CanExecute
    /// method is 'true'.
    /// </summary>
    internal class RelayCommand : ICommand
    {
        #region Constructors

        /// <summary>
        /// Passing null as the predicate means CanExecute always returns true and no requery
        /// handlers are ever attached.
        /// </summary>
        public RelayCommand(Action execute) : this(execute, null) { }

        public RelayCommand(Action execute, Func<bool> canExecute)
        {
            if(execute == null)
                throw new ArgumentNullException("execute");

            _execute = execute;
            _canExecute = canExecute;
        }
        #endregion

        #region ICommand Members
        public event EventHandler CanExecuteChanged
        {
            add
            {
                // Handlers are forwarded to CommandManager.RequerySuggested only when a predicate
                // exists, since without one the answer never changes.
                if (_canExecute != null)
                    CommandManager.RequerySuggested += value;
            }
            remove
            {
                if (_canExecute != null)
                    CommandManager.RequerySuggested -= value;
            }
        }

        [DebuggerStepThrough]
        public bool CanExecute(object parameter)
        {
            return (_canExecute == null || _canExecute());
        }

        public void Execute(object parameter)
        {
            // The parameter is ignored; the delegate takes no arguments.
            _execute();
        }

        #endregion

        private readonly Func<bool> _canExecute;
        private readonly Action _execute;
    }
}
