using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace RenbeTec.Public.Struct
{
    public static class TaskUtility
    {
        /// <summary>
        /// Starts an engine task on a thread of its own, named after the engine, so long-running
        /// engines never wait for a busy thread pool. With waitUntilRunning, returns only once the
        /// task has left the scheduler queue (running, or already ended), so a Stop right after
        /// Start finds the engine started; a task still queued after timeoutMilliseconds throws
        /// TimeoutException naming the engine.
        /// </summary>
        public static void StartEngine(this Task task, string engineName, bool waitUntilRunning, int timeoutMilliseconds)
        {
            task.Start(new EngineThreadScheduler(engineName));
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

        /// <summary>
        /// Runs each task it is given on a new background thread.
        /// </summary>
        private sealed class EngineThreadScheduler : TaskScheduler
        {
            private readonly string _threadName;

            public EngineThreadScheduler(string threadName)
            {
                _threadName = threadName;
            }

            protected override void QueueTask(Task task)
            {
                new Thread(() => TryExecuteTask(task)) { IsBackground = true, Name = _threadName }.Start();
            }

            protected override bool TryExecuteTaskInline(Task task, bool taskWasPreviouslyQueued) => false;

            protected override IEnumerable<Task> GetScheduledTasks() => Enumerable.Empty<Task>();
        }
    }
}
