using System;

namespace RenbeTec.Public.Struct
{
    public delegate void TaskDataAvailableEventHandler(object sender, TaskDataAvailableEventArgs e);

    public delegate void TaskCompletedEventHandler(object sender, TaskCompletedEventArgs e);

    public delegate void AggregateExceptionOccuredEventHandler(object sender, AggregateExceptionOccuredEventArgs e);

    /// <summary>
    /// Raised after each processed block. Callers pass their running block count; no subscriber
    /// reads it.
    /// </summary>
    public class TaskDataAvailableEventArgs : EventArgs
    {
        public TaskDataAvailableEventArgs(int count)
        {
        }
    }

    /// <summary>
    /// Raised when an engine ends: empty on a normal end, or with the message and the exception
    /// that ended it. No subscriber reads them.
    /// </summary>
    public class TaskCompletedEventArgs : EventArgs
    {
        public TaskCompletedEventArgs()
        {
        }

        public TaskCompletedEventArgs(string message, Exception exception)
        {
        }
    }

    /// <summary>
    /// An error an engine survived; subscribers log TaskName with Exception.
    /// </summary>
    public class AggregateExceptionOccuredEventArgs : EventArgs
    {
        public AggregateExceptionOccuredEventArgs(DateTime time, string taskName, Exception exception)
        {
            TaskName = taskName;
            Exception = exception;
        }

        public string TaskName { get; }

        public Exception Exception { get; }
    }
}
