/*
 * Adds a timeout wrapper that blocks a thread-pool thread on the given task. The returned task
 * fails with TimeoutException when the wait runs out, while the original task keeps running.
 */
using System;
using System.Threading.Tasks;

namespace ValdeDor
{
    /// <summary>
    /// Extensões do serviço offline
    /// </summary>
    public static class SOExtensions
    {
        public static Task<T> WithTimeout<T>(this Task<T> task, TimeSpan duration)
        {
            return Task.Factory.StartNew(() =>
            {
                // If the original task faults within the time limit, Wait throws an
                // AggregateException, and that exception faults the returned task.
                if (!task.Wait(duration))
                    throw new TimeoutException();
                return task.Result;
            });
        }
    }
}
