using System;
using System.IO;
using log4net;
using log4net.Config;

namespace RenbeTec.EventLogger
{
    /// <summary>
    /// Loggers on log4net. Initialize reads the log4net configuration file (a relative path is
    /// taken from the working directory); environment variables such as LOG_PATH are substituted
    /// in it at that moment, so they must be set first.
    /// </summary>
    public static class LoggerManager
    {
        public static void Initialize(string configFile)
        {
            XmlConfigurator.Configure(new FileInfo(configFile));
        }

        public static IEventLogger GetLogger(Type type)
        {
            return new EventLogger(LogManager.GetLogger(type));
        }

        private class EventLogger : IEventLogger
        {
            private readonly ILog _log;

            public EventLogger(ILog log)
            {
                _log = log;
            }

            public void Error(string message) => _log.Error(message);

            public void Error(string message, Exception exception) => _log.Error(message, exception);

            public void Warn(string message) => _log.Warn(message);

            public void Info(string message) => _log.Info(message);
        }
    }
}
