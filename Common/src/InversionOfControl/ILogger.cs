/*
 * Logs at five levels (debug, info, warn, error and fatal), each with and without an exception,
 * and can open the log. The trailing parameters carry CallerFilePath, CallerMemberName and
 * CallerLineNumber, so the compiler fills in the calling file, member and line when a caller
 * leaves them out. Passing them explicitly replaces those values.
 */
using System;
using System.Runtime.CompilerServices;

namespace Common.InversionOfControl
{
    public interface ILogger {

        #region | Interface |

        /// <summary>
        /// Because the second parameter of the plain overload is an optional string, a call such as
        /// Debug(message, "text") binds "text" to callerFilePath instead of adding it to the
        /// message. Only an Exception argument picks the second overload.
        /// </summary>
        void Debug(string message, [CallerFilePath] string callerFilePath = "", [CallerMemberName] string callerName = "", [CallerLineNumber] int callerLineNumber = 0);
        void Debug(string message, Exception exception, [CallerFilePath] string callerFilePath = "", [CallerMemberName] string callerName = "", [CallerLineNumber] int callerLineNumber = 0);

        void Error(string message, [CallerFilePath] string callerFilePath = "", [CallerMemberName] string callerName = "", [CallerLineNumber] int callerLineNumber = 0);
        void Error(string message, Exception exception, [CallerFilePath] string callerFilePath = "", [CallerMemberName] string callerName = "", [CallerLineNumber] int callerLineNumber = 0);

        void Fatal(string message, [CallerFilePath] string callerFilePath = "", [CallerMemberName] string callerName = "", [CallerLineNumber] int callerLineNumber = 0);
        void Fatal(string message, Exception exception, [CallerFilePath] string callerFilePath = "", [CallerMemberName] string callerName = "", [CallerLineNumber] int callerLineNumber = 0);

        void Info(string message, [CallerFilePath] string callerFilePath = "", [CallerMemberName] string callerName = "", [CallerLineNumber] int callerLineNumber = 0);
        void Info(string message, Exception exception, [CallerFilePath] string callerFilePath = "", [CallerMemberName] string callerName = "", [CallerLineNumber] int callerLineNumber = 0);

        void Warn(string message, [CallerFilePath] string callerFilePath = "", [CallerMemberName] string callerName = "", [CallerLineNumber] int callerLineNumber = 0);
        void Warn(string message, Exception exception, [CallerFilePath] string callerFilePath = "", [CallerMemberName] string callerName = "", [CallerLineNumber] int callerLineNumber = 0);

        void OpenLog();

        #endregion

    }

}
