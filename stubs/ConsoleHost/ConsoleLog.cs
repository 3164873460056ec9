// Stand-in for the console host's platform log: prints the plug-in's log lines.
using System;
using Dradevio.Platform.Frameworks.Creators;
using Dradevio.Platform.Frameworks.Interfaces;

namespace ConsoleHost
{
    /// <summary>
    /// The host's platform and logger accessors, and the log they give: each line goes to the console.
    /// </summary>
    public class ConsoleLog : IPlatformAccessor, ILoggerAccessor, ILog, IStandardLog
    {
        public ILog GetLog()
        {
            return this;
        }

        public IStandardLog GetStandardLog(IPlugin plugin)
        {
            return this;
        }

        public void Log(LogLevel level, int code, string category, string message, Exception exception)
        {
            Console.WriteLine("[{0}] {1}{2}", level, message, exception == null ? "" : " " + exception);
        }
    }
}
