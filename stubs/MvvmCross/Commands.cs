// Working replacement for MvvmCross's commands.
using System.Windows.Input;

namespace MvvmCross.Commands
{
    public interface IMvxCommand : ICommand
    {
        void Execute();
        bool CanExecute();
    }

    public interface IMvxCommand<T> : IMvxCommand
    {
        void Execute(T parameter);
    }

    public interface IMvxAsyncCommand : IMvxCommand
    {
        Task ExecuteAsync(object parameter = null);
    }

    public interface IMvxAsyncCommand<T> : IMvxCommand<T>, IMvxAsyncCommand
    {
        Task ExecuteAsync(T parameter);
    }

    public abstract class MvxCommandBase
    {
        private readonly Func<object, bool> _canExecute;

        protected MvxCommandBase(Func<object, bool> canExecute)
        {
            _canExecute = canExecute;
        }

        /// <summary>
        /// No command here changes whether it can run, so nothing is ever raised.
        /// </summary>
        public event EventHandler CanExecuteChanged { add { } remove { } }

        public bool CanExecute() => CanExecute(null);

        public bool CanExecute(object parameter) => _canExecute == null || _canExecute(parameter);
    }

    public class MvxCommand : MvxCommandBase, IMvxCommand
    {
        private readonly Action _execute;

        public MvxCommand(Action execute, Func<bool> canExecute = null) : base(canExecute == null ? null : _ => canExecute())
        {
            _execute = execute;
        }

        public void Execute() => Execute(null);

        public void Execute(object parameter)
        {
            if (CanExecute(parameter))
            {
                _execute();
            }
        }
    }

    public class MvxCommand<T> : MvxCommandBase, IMvxCommand<T>
    {
        private readonly Action<T> _execute;

        public MvxCommand(Action<T> execute, Func<T, bool> canExecute = null) : base(canExecute == null ? null : p => canExecute((T)p))
        {
            _execute = execute;
        }

        public void Execute() => Execute(default(T));

        public void Execute(T parameter)
        {
            if (CanExecute(parameter))
            {
                _execute(parameter);
            }
        }

        void ICommand.Execute(object parameter) => Execute((T)parameter);
    }

    /// <summary>
    /// Execute starts the task and returns at its first await; ExecuteAsync lets the caller wait for it.
    /// </summary>
    public class MvxAsyncCommand : MvxCommandBase, IMvxAsyncCommand
    {
        private readonly Func<Task> _execute;

        /// <summary>
        /// allowConcurrentExecutions is ignored, so runs may overlap. In MvvmCross, when the flag
        /// is false, CanExecute is false while a run is pending.
        /// </summary>
        public MvxAsyncCommand(Func<Task> execute, Func<bool> canExecute = null, bool allowConcurrentExecutions = false)
            : base(canExecute == null ? null : _ => canExecute())
        {
            _execute = execute;
        }

        public void Execute() => Execute(null);

        public void Execute(object parameter) => _ = ExecuteAsync(parameter);

        public Task ExecuteAsync(object parameter = null) => CanExecute(parameter) ? _execute() : Task.CompletedTask;
    }

    public class MvxAsyncCommand<T> : MvxCommandBase, IMvxAsyncCommand<T>
    {
        private readonly Func<T, Task> _execute;

        /// <summary>
        /// The concurrency flag is ignored here as well.
        /// </summary>
        public MvxAsyncCommand(Func<T, Task> execute, Func<T, bool> canExecute = null, bool allowConcurrentExecutions = false)
            : base(canExecute == null ? null : p => canExecute((T)p))
        {
            _execute = execute;
        }

        public void Execute() => Execute(default(T));

        public void Execute(T parameter) => _ = ExecuteAsync(parameter);

        void ICommand.Execute(object parameter) => Execute((T)parameter);

        public Task ExecuteAsync(T parameter) => CanExecute(parameter) ? _execute(parameter) : Task.CompletedTask;

        public Task ExecuteAsync(object parameter = null) => ExecuteAsync((T)parameter);
    }
}
