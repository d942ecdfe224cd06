using System;
using System.Diagnostics;
using System.IO;

namespace DORLERIA.Fortis
{
    /// <summary>
    /// Writes errors, warnings and information lines to the file named by the key LogFilePath of
    /// the section DORLERIA.Fortis.Log.Settings, or to the trace listeners when none is set.
    /// </summary>
    public class LogManager
    {
        public const string CONFIG_SECTION_LOG_SETTINGS = "DORLERIA.Fortis.Log.Settings";
        public const string CONFIG_KEY_LOG_FILE = "LogFilePath";

        static readonly object fileLock = new object();

        public static void LogError(Exception e)
        {
            Write("ERROR", e.ToString());
        }

        public static void LogError(string message)
        {
            Write("ERROR", message);
        }

        /// <summary>
        /// Logs the error and throws it again.
        /// </summary>
        public static void LogErrorWithReThrow(Exception e)
        {
            LogError(e);
            throw e;
        }

        /// <summary>
        /// Logs the error and throws it again with the given error code: a BasePrivirexException
        /// takes the code, any other error is wrapped in an OALException that carries it.
        /// </summary>
        public static void LogErrorWithReThrow(Exception e, string errorCode)
        {
            LogError(e);
            BasePrivirexException privirexException = e as BasePrivirexException;
            if (privirexException == null)
            {
                privirexException = new OALException(e);
            }
            privirexException.ErrorCode = errorCode;
            throw privirexException;
        }

        public static void LogWarning(Exception e)
        {
            Write("WARNING", e.ToString());
        }

        public static void LogWarning(string message)
        {
            Write("WARNING", message);
        }

        public static void LogInformation(string message)
        {
            Write("INFO", message);
        }

        /// <summary>
        /// Logs a line about a process step of a database.
        /// </summary>
        public static void LogInformation(string message, Guid databaseID, Guid processID, int step)
        {
            Write("INFO", string.Format("{0} (database {1}, process {2}, step {3})", message, databaseID, processID, step));
        }

        static void Write(string level, string message)
        {
            string line = string.Format("{0:yyyy-MM-dd HH:mm:ss} {1} {2}", DateTime.Now, level, message);
            string logFile = ConfigurationManager.Item(CONFIG_SECTION_LOG_SETTINGS, CONFIG_KEY_LOG_FILE);
            if (string.IsNullOrEmpty(logFile))
            {
                Trace.WriteLine(line);
                return;
            }
            lock (fileLock)
            {
                File.AppendAllText(logFile, line + Environment.NewLine);
            }
        }
    }
}
