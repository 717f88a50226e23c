/*
 * Writes error-level entries through the static Serilog logger, one item per line: the calling
 * method's name, then either the exception details or a process exit code.
 */
using Serilog;
using System;

namespace Brivitro.Web.Installer.Tools
{
    public static class LoggerTool
    {
        public static void LogException(Exception? ex, string methodName, string additionalInfo = null)
        {
            // A null exception logs nothing; a missing inner exception or extra info leaves an
            // empty line.
            if (ex == null)
                return;
            Log.Error(methodName + Environment.NewLine + ex.Message + Environment.NewLine + ex.InnerException?.Message + Environment.NewLine + additionalInfo);
        }

        public static void LogExitCode(int exitCode, string methodName)
        {
            Log.Error(methodName + Environment.NewLine + exitCode);
        }
    }
}
