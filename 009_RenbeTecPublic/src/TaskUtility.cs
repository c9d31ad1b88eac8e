using System;
using System.Diagnostics;
using System.Threading;
using System.Threading.Tasks;

namespace RenbeTec.Public.Struct
{
    public static class TaskUtility
    {
        /// <summary>
        /// Starts an engine task. With waitUntilRunning, returns only once the task has left the
        /// scheduler queue (running, or already ended), so a Stop right after Start finds the
        /// engine started; a task still queued after timeoutMilliseconds throws TimeoutException
        /// naming the engine.
        /// </summary>
        public static void StartEngine(this Task task, string engineName, bool waitUntilRunning, int timeoutMilliseconds)
        {
            task.Start();
            if (!waitUntilRunning)
            {
                return;
            }
            var stopwatch = Stopwatch.StartNew();
            while (task.Status == TaskStatus.WaitingToRun)
            {
                if (stopwatch.ElapsedMilliseconds > timeoutMilliseconds)
                {
                    throw new TimeoutException($"{engineName} did not start within {timeoutMilliseconds} ms.");
                }
                Thread.Sleep(1);
            }
        }
    }
}
