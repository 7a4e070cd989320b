/*
 * Lets a caller stop waiting on a task when a token is cancelled, without stopping the task
 * itself.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Http;
using SysTasks = System.Threading.Tasks;

namespace Ixdalin.Sybefen.Services.Extensions
{
    public static class TaskExtensions
    {
        public static async SysTasks.Task WithCancellation(this SysTasks.Task task, CancellationToken cancellationToken)
        {
            var tcs = new SysTasks.TaskCompletionSource<bool>();
            // If the token is already cancelled, Register runs the callback at once. Disposing the
            // registration drops the callback when the wait ends.
            using (cancellationToken.Register(state => ((SysTasks.TaskCompletionSource<bool>) state).TrySetResult(true), tcs))
            {
                var completedTask = await SysTasks.Task.WhenAny(task, tcs.Task).ConfigureAwait(false);
                if (completedTask != task)
                {
                    // The original task keeps running, and its outcome is no longer observed here.
                    throw new OperationCanceledException(cancellationToken);
                }
            }

            // Awaiting again returns the task's result or rethrows its exception.
            await task.ConfigureAwait(false);
        }
    }
}
