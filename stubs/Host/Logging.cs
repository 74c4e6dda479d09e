// Stand-in for the host's logging library (Dotnet.Commons.Logging), which can't be had here.
// It writes through System.Diagnostics.Trace.
using System;
using System.Diagnostics;

namespace Dotnet.Commons.Logging
{
    public interface ILog
    {
        void Error(object message, Exception exception);
        void Warn(object message);
        void Warn(object message, Exception exception);
        void Info(object message);
        void Info(object message, Exception exception);
    }

    public static class LogFactory
    {
        public static ILog GetLogger(string name)
        {
            return new TraceLog(name);
        }

        private sealed class TraceLog : ILog
        {
            private readonly string name;

            public TraceLog(string name)
            {
                this.name = name;
            }

            public void Error(object message, Exception exception) { Write("ERROR", message, exception); }
            public void Warn(object message) { Write("WARN", message, null); }
            public void Warn(object message, Exception exception) { Write("WARN", message, exception); }
            public void Info(object message) { Write("INFO", message, null); }
            public void Info(object message, Exception exception) { Write("INFO", message, exception); }

            private void Write(string level, object message, Exception exception)
            {
                Trace.WriteLine(string.Format("{0} {1}: {2}{3}", level, name, message,
                    exception == null ? string.Empty : " " + exception));
            }
        }
    }
}
