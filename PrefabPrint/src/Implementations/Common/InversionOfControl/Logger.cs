/*
 * Passes the program's ILogger calls to one log4net logger. Each level, with or without an
 * exception, prefixes the message with the caller's file name, member and line, then calls the
 * matching log4net method with it and any exception. The compiler fills in the caller details at
 * each call site, so callers pass only the message. OpenLog starts the log file as a process,
 * taking its path from the registered default file locations.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Runtime.CompilerServices;
using Common.FileManagement;
using Common.InversionOfControl;
using Common.InversionOfControl.Base;
using log4net;

namespace PrefabPrint.Implementations.Common.InversionOfControl
{
    /// <summary>
    /// Hands every message on to log4net, prefixed with the file, member and line it came from.
    /// </summary>
    public class Logger : ILogger
    {
        /// <summary>
        /// One static logger named after this type is shared by every instance, so the log4net
        /// configuration for that logger name decides where messages go and which levels are
        /// written.
        /// </summary>
        private static readonly ILog Log = LogManager.GetLogger(typeof(Logger));

        /// <summary>
        /// Callers should leave out the last three arguments; the compiler then supplies the
        /// calling file's path, the member name and the line number.
        /// </summary>
        public void Debug(string message, [CallerFilePath] string callerFilePath = "", [CallerMemberName] string callerName = "", [CallerLineNumber] int callerLineNumber = 0)
            => Log.Debug(Format(message, callerFilePath, callerName, callerLineNumber));

        public void Debug(string message, Exception exception, [CallerFilePath] string callerFilePath = "", [CallerMemberName] string callerName = "", [CallerLineNumber] int callerLineNumber = 0)
            => Log.Debug(Format(message, callerFilePath, callerName, callerLineNumber), exception);

        public void Error(string message, [CallerFilePath] string callerFilePath = "", [CallerMemberName] string callerName = "", [CallerLineNumber] int callerLineNumber = 0)
            => Log.Error(Format(message, callerFilePath, callerName, callerLineNumber));

        public void Error(string message, Exception exception, [CallerFilePath] string callerFilePath = "", [CallerMemberName] string callerName = "", [CallerLineNumber] int callerLineNumber = 0)
            => Log.Error(Format(message, callerFilePath, callerName, callerLineNumber), exception);

        public void Fatal(string message, [CallerFilePath] string callerFilePath = "", [CallerMemberName] string callerName = "", [CallerLineNumber] int callerLineNumber = 0)
            => Log.Fatal(Format(message, callerFilePath, callerName, callerLineNumber));

        public void Fatal(string message, Exception exception, [CallerFilePath] string callerFilePath = "", [CallerMemberName] string callerName = "", [CallerLineNumber] int callerLineNumber = 0)
            => Log.Fatal(Format(message, callerFilePath, callerName, callerLineNumber), exception);

        public void Info(string message, [CallerFilePath] string callerFilePath = "", [CallerMemberName] string callerName = "", [CallerLineNumber] int callerLineNumber = 0)
            => Log.Info(Format(message, callerFilePath, callerName, callerLineNumber));

        public void Info(string message, Exception exception, [CallerFilePath] string callerFilePath = "", [CallerMemberName] string callerName = "", [CallerLineNumber] int callerLineNumber = 0)
            => Log.Info(Format(message, callerFilePath, callerName, callerLineNumber), exception);

        public void Warn(string message, [CallerFilePath] string callerFilePath = "", [CallerMemberName] string callerName = "", [CallerLineNumber] int callerLineNumber = 0)
            => Log.Warn(Format(message, callerFilePath, callerName, callerLineNumber));

        public void Warn(string message, Exception exception, [CallerFilePath] string callerFilePath = "", [CallerMemberName] string callerName = "", [CallerLineNumber] int callerLineNumber = 0)
            => Log.Warn(Format(message, callerFilePath, callerName, callerLineNumber), exception);

        /// <summary>
        /// Opens the log file with the program the system has for it.
        /// </summary>
        public void OpenLog()
        {
            // IDefaultFileLocations is resolved through IoC on every call, so it must be
            // registered before the log is opened.
            Process.Start(IoC.Get<IDefaultFileLocations>().LoggerPath);
        }

        private static string Format(string message, string callerFilePath, string callerName, int callerLineNumber)
        {
            return $"{Path.GetFileName(callerFilePath)} {callerName}({callerLineNumber}): {message}";
        }
    }
}
