#nullable enable
using System;
using System.Threading.Tasks;
using MvvmCross.Commands;

namespace FenleBex.Core.Helpers
{
    /// <summary>
    /// MvxAsyncCommand with this app's constructor shape. The base receives
    /// allowConcurrentExecutions.
    /// </summary>
    public class EvranoAsyncCommand : MvxAsyncCommand
    {
        public EvranoAsyncCommand(Func<Task> execute, Func<bool>? canExecute = null, bool allowConcurrentExecutions = false)
            : base(execute, canExecute, allowConcurrentExecutions)
        {

        }
    }
}
