/*
 * Logging contract with error, warning and info levels, where an error may carry an exception.
 */
using System;

namespace RenbeTec.EventLogger
{
    public interface IEventLogger
    {
        void Error(string message);

        void Error(string message, Exception exception);

        void Warn(string message);

        void Info(string message);
    }
}
