using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;

namespace Brivitro.Log.Error
{
    /// <summary>
    /// Error log that mirrors ExecutionLog but writes its own file and omits the timing fields. It
    /// keeps its own buffer, so FlushBuffer must be called on both classes.
    /// </summary>
    public static class ErrorLog
    {
        /// <summary>
        /// Indicates if log is enabled
        /// </summary>
        public static bool IsLogEnabled { get; set; }
        /// <summary>
        /// Path of current log file (full path with extension *.log)
        /// </summary>
        public static string ErrorLogFilePath { get; set; }
        public static readonly string FileNamePrefix = @"-- Filename: ";
        /// <summary>
        /// Stores a potential exceptions that may occur in the log
        /// </summary>
        public static bool StoreLogExceptions = true;
        public static List<Exception> LogExceptions = new List<Exception>();

        public static string LogExceptionsString
        {
            get { return string.Join(Environment.NewLine + Environment.NewLine, LogExceptions.Select(x => x.ToString())); }
        }

        /// <summary>
        /// Last log execution datetime
        /// </summary>
        public static DateTime LastLogTime { get; set; } = DateTime.Now;

        /// <summary>
        /// Initializes error log file.
        /// </summary>
        /// <param name="logPath">Log file path (full path with filename and .log extension)</param>
        /// <returns></returns>
        public static bool InitializeLog(string logPath)
        {
            // if logging path is empty return false
            if (string.IsNullOrWhiteSpace(logPath))
            {
                if (StoreLogExceptions)
                    LogExceptions.Add(new ArgumentException("The application log path is not provided for /elp parameter."));
                IsLogEnabled = false;
                return false;
            }
            //set logging to true
            IsLogEnabled = true;
            ErrorLogFilePath = logPath;

            // try to write first start
            if (WriteExecutionLog("BRIVITRO.APP LOG", null, null, skipCallerFrames: 2, skipFrames: 1, "Application error log initialized"))
            {
                Console.WriteLine("Application error log initialized: " + ErrorLogFilePath);
                useBuffer = true;
                // Capacity is 1.5 times bufferSize, so the list does not reallocate before
                // reaching the flush threshold.
                buffer = new List<string>((int)(bufferSize * 1.5));
                return true;
            }

            //cannot write to log
            Console.WriteLine("Error occurred while writing application error log to: " + ErrorLogFilePath);
            IsLogEnabled = false;
            return false;
        }

        public static bool HasLogArgument = false;

        /// <summary>
        /// Initializes error log file. It gets Documents path as location. The file will be named: [yyyy-MM-dd HHmmss] BrivitroError.log
        /// </summary>
        /// <returns></returns>
        public static bool InitializeLog()
        {
            string generatedPath = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
            if (!string.IsNullOrWhiteSpace(generatedPath))
            {
                // The default file name begins with the local start time down to the second, so
                // runs started within the same second share one file.
                if (InitializeLog(Path.Combine(generatedPath, DateTime.Now.ToString("[yyyy-MM-dd HHmmss]") + " BrivitroError.log")))
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Writes execution log (use when e.g. there is an error)
        /// </summary>
        public static bool WriteExecutionLog(
            string header, ConnectionState? initialConnectionState = null,
            ConnectionState? finalConnectionState = null, 
            int skipCallerFrames = 2, int skipFrames = 1, params string[] additionalData)
        {
            if (IsLogEnabled)
            {
                // Get an info which method is calling for the log
                var method = new StackFrame(skipFrames).GetMethod();
                // skipCallerFrames gets one more because this overload adds its own stack frame
                // between the caller and the core writer.
                return WriteExecutionLog(header,
                    method.ReflectedType.FullName + "." + method.Name, initialConnectionState, 
                    finalConnectionState, skipCallerFrames + 1, additionalData);
            }
            return false;
        }

        /// <summary>
        /// Writes execution log (use when e.g. there is an error)
        /// </summary>
        private static bool WriteExecutionLog(string header, string methodName, 
            ConnectionState? initialConnectionState = null, 
            ConnectionState? finalConnectionState = null, int skipCallerFrames = 2,
            params string[] additionalData)
        {
            if (IsLogEnabled)
            {
                MethodBase callerMethod = null;
                // determining caller method (it depends when construct is called)
                int i = 0;
                // Falls back toward frame 0 when the requested frame is past the top of the stack,
                // so callerMethod is usually resolved.
                while (callerMethod == null && skipCallerFrames - i >= 0)
                {
                    callerMethod = new StackFrame(skipCallerFrames - i).GetMethod();
                    i++;
                }

                // More than one second of silence inserts an empty line, visually separating
                // bursts of errors.
                bool newStep = (DateTime.Now - LastLogTime).TotalSeconds > 1;
                LastLogTime = DateTime.Now;
                string line = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + @";"
                    // header
                    + header + @";"
                    // [Name of calling class]
                    + callerMethod?.ReflectedType.FullName + "." + callerMethod?.Name + @";"
                    // [Name of method from where the call was made]
                    + methodName + @";"
                    // Initial connection state (if available)
                    + (initialConnectionState.HasValue ? $"{initialConnectionState};" : ";")
                    //final connection state (if available)
                    + (finalConnectionState.HasValue ? $"{finalConnectionState};" : ";")
                    // Additional params
                    + string.Join(";", additionalData?.Select(x => x?.Replace(Environment.NewLine, " ")));

                // Write failures are recorded in LogExceptions instead of being thrown, so logging
                // never interrupts the main work.
                if (IsLogEnabled && !string.IsNullOrEmpty(ErrorLogFilePath))
                {
                    try
                    {
                        if (useBuffer)
                        {
                            if (newStep)
                            {
                                PutInBuffer(string.Empty);
                            }
                            PutInBuffer(line ?? "");
                        }
                        else
                        {
                            if (newStep)
                            {
                                File.AppendAllText(ErrorLogFilePath, Environment.NewLine);
                            }
                            File.AppendAllText(ErrorLogFilePath, line + Environment.NewLine);
                        }
                        return true;
                   }
                    catch(Exception ex)
                    {
                        if (StoreLogExceptions)
                            LogExceptions.Add(ex);
                        //cannot throw exception because user will not cannot choose a correct log path and it will stop whole conversation. Log should be save in the safest wah possible.
                       return false;
                    }
                }
            }
            return false;
        }

        private static bool useBuffer = false;
        private static int bufferSize = 10000;
        private static List<string> buffer;

        private static void PutInBuffer(string line)
        {
            buffer.Add(line);
            if (buffer.Count >= bufferSize)
            {
                FlushBuffer();
            }
        }

        /// <summary>
        /// Writes and clears the buffer. On failure the lines are kept unless more than ten times
        /// bufferSize have accumulated, in which case they are discarded.
        /// </summary>
        public static bool FlushBuffer()
        {
            if (IsLogEnabled && useBuffer)
            {
                try
                {
                    File.AppendAllLines(ErrorLogFilePath, buffer.ToArray());
                    buffer.Clear();
                    return true;
                }
                catch (Exception)
                {
                    if (buffer.Count > bufferSize * 10)
                    {
                        buffer.Clear();
                    }
                    return false;
                }
            }
            return false;
        }
    }
}
