/*
 * ICommand that forwards Execute and CanExecute to delegates, casting the command parameter to T.
 */
namespace Lorvolin.PRIVATRA.ICV.APFW.UI
{
    using System;
    using System.Windows.Input;

    /// <summary>
    /// Command of a view model that runs a delegate. CanExecute is asked again whenever WPF
    /// requeries its commands.
    /// </summary>
    public class DelegateCommand<T> : ICommand
    {
        private readonly Action<T> executeMethod;
        private readonly Func<T, bool> canExecuteMethod;

        public DelegateCommand(Action<T> executeMethod)
            : this(executeMethod, null)
        {
        }

        public DelegateCommand(Action<T> executeMethod, Func<T, bool> canExecuteMethod)
        {
            this.executeMethod = executeMethod;
            this.canExecuteMethod = canExecuteMethod;
        }

        public event EventHandler CanExecuteChanged
        {
            // Handlers join WPF's global requery event, which keeps them through weak references,
            // so a subscribing control is not kept alive by the command.
            add { CommandManager.RequerySuggested += value; }
            remove { CommandManager.RequerySuggested -= value; }
        }

        public bool CanExecute(object parameter)
        {
            // With no predicate the command is always enabled. A null parameter cast to a
            // value-type T throws NullReferenceException.
            return this.canExecuteMethod == null || this.canExecuteMethod((T)parameter);
        }

        public void Execute(object parameter)
        {
            // A null execute delegate makes Execute do nothing, while CanExecute may still report
            // true.
            if (this.executeMethod != null)
            {
                this.executeMethod((T)parameter);
            }
        }
    }
}
