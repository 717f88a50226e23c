/*
 * Writes timestamped, semicolon-separated lines to a log file. Each line records the calling
 * method found from the stack, the stopwatch's elapsed time, optional connection states and extra
 * fields. InitializeLog stores the path and writes a first line straight to the file, and only
 * after that succeeds does it turn on buffering. From then on, lines collect in an in-memory list
 * that FlushBuffer appends to the file, which also happens by itself once the list reaches
 * bufferSize entries. All state is static and shared: the enabled flag, the path, the buffer, the
 * last write time and the list of caught exceptions. The DbCommand overload stops the stopwatch,
 * names the method above DbCommandExecuteExtensions frames and adds a file field read from the
 * command text.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;

namespace Brivitro.Log.Execution
{
    public static class ExecutionLog
    {
        /// <summary>
        /// Gates every write. InitializeLog sets it true before the first write and resets it to
        /// false when the path is empty or that write fails.
        /// </summary>
        public static bool IsLogEnabled { get; set; }
        public static string ExecutionFileLogPath { get; set; }

        // flag for determining if execution log is enabled
        private const bool EnableExecutionLogging = true;

        /// <summary>
        /// When true, a missing path and exceptions caught while writing a line are kept in
        /// LogExceptions, and the write returns false.
        /// </summary>
        public static bool StoreLogExceptions = true;
        public static List<Exception> LogExceptions = new List<Exception>();

        public static string LogExceptionsString
        {
            get { return string.Join(Environment.NewLine + Environment.NewLine, LogExceptions.Select(x => x.ToString())); }
        }

        /// <summary>
        /// Time of the last write. When the next write comes more than one second later, an empty
        /// line goes in first, which separates groups of entries.
        /// </summary>
        public static DateTime LastLogTime { get; set; } = DateTime.Now;

        public static bool InitializeLog(string logPath)
        {
            //set logging to true
            IsLogEnabled = true;
            // IsLogEnabled is already true at this point because WriteExecutionLog returns false
            // when logging is disabled. useBuffer is still false, so the first line below goes
            // directly to the file.
            ExecutionFileLogPath = logPath;
            // if logging path is empty return false
            if (string.IsNullOrEmpty(ExecutionFileLogPath))
            {
                if (StoreLogExceptions)
                    LogExceptions.Add(new ArgumentException("The application log path is not provided for /lp parameter."));
                IsLogEnabled = false;
                return false;
            }

            // try to write first start
            if (WriteExecutionLog(new Stopwatch(), "BRIVITRO.APP LOG", null, null, skipCallerFrames: 2, skipFrames: 1, "Application log initialized"))
            {
                System.Console.WriteLine("Application log initialized: " + ExecutionFileLogPath);
                // Buffering starts only after the direct write has shown that the file can be
                // written. The capacity of 15000 (10000 × 1.5) lets the list reach the flush point
                // without growing.
                useBuffer = true;
                buffer = new List<string>((int)(bufferSize * 1.5));
                return true;
            }

            //cannot write to log
            System.Console.WriteLine("Error occurred while writing application log to: " + ExecutionFileLogPath);
            // With logging disabled, every later write and flush returns false at once.
            IsLogEnabled = false;
            return false;
        }

        private static bool useBuffer = false;
        /// <summary>
        /// Number of buffered lines that triggers a flush. Ten times this value (100000) is the
        /// limit above which a failed flush throws the buffered lines away.
        /// </summary>
        private static int bufferSize = 10000;
        /// <summary>
        /// Stays null until InitializeLog succeeds, and is used only while useBuffer is true.
        /// </summary>
        private static List<string> buffer;

        // generate path based on environment.specail folder personal
        public static bool InitializeLog()
        {
            string generatedPath = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
            if (!string.IsNullOrEmpty(generatedPath))
            {
                // The file name starts with the local start time, for example "[2024-01-31 142530]
                // BrivitroExecution.log", so each run gets its own file unless two runs start in
                // the same second.
                if (InitializeLog(Path.Combine(generatedPath, DateTime.Now.ToString("[yyyy-MM-dd HHmmss]") + " BrivitroExecution.log")))
                    return true;
            }
            // Reached when the Personal folder path is empty or initializing with the generated
            // path fails.
            return false;
        }

        public static bool HasLogArgument = false;
        /// <summary>
        /// Command text that starts with this marker names its source file on its first line.
        /// </summary>
        public static readonly string FileNamePrefix = @"-- Filename: ";

        /// <summary>
        /// Returns null when logging is disabled, so no timing starts.
        /// </summary>
        public static Stopwatch StartStopwatch()
        {
            if (IsLogEnabled)
            {
                Stopwatch stopwatch = new Stopwatch();
                stopwatch.Start();
                return stopwatch;
            }
            return null;
        }

        /// <summary>
        /// Appends the buffered lines in order and then clears the buffer. If the append fails, the
        /// lines are kept for a later retry unless more than 100000 are held. The exception from a
        /// failed flush is not stored in LogExceptions.
        /// </summary>
        public static bool FlushBuffer()
        {
            if (IsLogEnabled && useBuffer)
            {
                try
                {
                    File.AppendAllLines(ExecutionFileLogPath, buffer.ToArray());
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

        /// <summary>
        /// Fields in order: time, header, caller, methodName, elapsed time, elapsed seconds,
        /// initial state, final state, extra data. For an elapsed time of 1.5 s, the elapsed fields
        /// read "00:00:01.5000000;1.5000000;". "hh" shows only the hours part, so whole days are
        /// not shown.
        /// </summary>
        public static bool WriteExecutionLog(Stopwatch stopwatch, string header, string methodName, ConnectionState? initialConnectionState = null, ConnectionState? finalConnectionState = null,
            int skipCallerFrames = 2, params string[] additionalData)
        {
            if (IsLogEnabled)
            {
                MethodBase callerMethod = null;
                // determining caller method (it depends when construct is called)
                int i = 0;
                // A frame index past the top of the stack gives no method, so the index drops by
                // one until a method is found. The search stops at frame 0, which is this method.
                while (callerMethod == null && skipCallerFrames - i >= 0)
                {
                    callerMethod = new StackFrame(skipCallerFrames - i).GetMethod();
                    i++;
                }

                // Worked before LastLogTime is updated. For example, a previous write at
                // 10:00:00.0 and this one at 10:00:01.5 give 1.5 > 1, so an empty line comes
                // first.
                bool newStep = (DateTime.Now - LastLogTime).TotalSeconds > 1;
                LastLogTime = DateTime.Now;
                // Newlines inside extra values become spaces, so each entry stays on one line. A
                // null entry gives an empty field.
                string line = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + @";"
                    // header
                    + header + @";"
                    // [Name of calling class]
                    + callerMethod?.ReflectedType.FullName + "." + callerMethod?.Name + @";"
                    // [Name of method from where the call was made]
                    + methodName + @";"
                    // Total execution duration
                    + stopwatch.Elapsed.ToString(@"hh\:mm\:ss\.fffffff") + @";"
                    // Total execution duration in seconds
                    + $"{stopwatch.Elapsed.TotalSeconds:0.0000000};"
                    // Initial connection state (if available)
                    + (initialConnectionState.HasValue ? $"{initialConnectionState};" : ";")
                    //final connection state (if available)
                    + (finalConnectionState.HasValue ? $"{finalConnectionState};" : ";")
                    // Additional params
                    + string.Join(";", additionalData?.Select(x => x?.Replace(Environment.NewLine, " ")));

                // An empty path means nothing is written and the method returns false.
                if (IsLogEnabled && !string.IsNullOrEmpty(ExecutionFileLogPath))
                {
                    try
                    {
                        if (useBuffer)
                        {
                            if (newStep)
                            {
                                // The empty string becomes its own buffered line, which
                                // AppendAllLines writes as a blank line.
                                PutInBuffer(string.Empty);
                            }
                            PutInBuffer(line ?? "");
                        }
                        else
                        {
                            if (newStep)
                            {
                                File.AppendAllText(ExecutionFileLogPath, Environment.NewLine);
                            }
                            File.AppendAllText(ExecutionFileLogPath, line + Environment.NewLine);
                        }
                        return true;
                    }
                    catch (Exception ex)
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

        /// <summary>
        /// Takes methodName from frame skipFrames, where the default of 1 is the direct caller. It
        /// adds one to skipCallerFrames because calling the core overload puts one more frame on
        /// the stack. With the default 2, the core overload reads frame 3, which is the caller of
        /// this method's caller.
        /// </summary>
        public static bool WriteExecutionLog(Stopwatch stopwatch, string header, ConnectionState? initialConnectionState = null, ConnectionState? finalConnectionState = null, int skipCallerFrames = 2, int skipFrames = 1, params string[] additionalData)
        {
            //skip frame by default is parent method
            if (IsLogEnabled)
            {
                var method = new StackFrame(skipFrames).GetMethod();
                return WriteExecutionLog(stopwatch, header, method.ReflectedType.FullName + "." + method.Name, initialConnectionState, finalConnectionState, skipCallerFrames + 1, additionalData);
            }
            return false;
        }

        /// <summary>
        /// LogMethodLevel goes to the core overload as skipCallerFrames without being adjusted.
        /// Stopping the stopwatch here fixes the elapsed time at the moment of logging.
        /// </summary>
        public static void WriteExecutionLog(Stopwatch stopwatch, DbCommand command, ConnectionState? initialConnectionState = null, ConnectionState? finalConnectionState = null,
            int LogMethodLevel = 2, int CallerMethodLevel = 3, params string[] additionalData)
        {
            int skipCallerFrames = LogMethodLevel, skipFrames = CallerMethodLevel;
            if (IsLogEnabled)
            {
                stopwatch?.Stop();
                var method = new StackFrame(skipFrames).GetMethod();
                // Moves up the stack past frames declared in DbCommandExecuteExtensions, so the
                // logged method is the code that used those extensions.
                while (method.DeclaringType.Name == "DbCommandExecuteExtensions")
                {
                    method = new StackFrame(skipFrames++).GetMethod();
                }

                List<string> additionalDataList = new List<string>();

                // Get the file info
                string commandType = string.Empty;
                // Command text that starts with FileNamePrefix carries a source file name on its
                // first line. For example "-- Filename: a.sql" followed by a newline logs "File:
                // a.sql". If there is no line break, the whole text after the prefix is used.
                if (command.CommandText.StartsWith(FileNamePrefix))
                {
                    // Either '\r' or '\n' ends the name, so a CRLF break leaves no '\r' in it.
                    // Text that is only the prefix yields an empty name, which is logged as "File:
                    // NONE".
                    int newLineIndex = command.CommandText.IndexOfAny(new[] { '\r', '\n' });
                    commandType = command.CommandText.Substring(0, newLineIndex >= 0 ? newLineIndex : command.CommandText.Length)
                        .Remove(0, FileNamePrefix.Length);
                }

                // Add file info
                additionalDataList.Add(!string.IsNullOrEmpty(commandType) ? "File: " + commandType : "File: NONE");

                // Add Additional parameters
                additionalDataList.AddRange(additionalData);

                // The file field always comes before the caller's extra data.
                WriteExecutionLog(stopwatch, @"BRIVITRO.DATA EXECUTION", method.ReflectedType.FullName + @"." + method.Name,
                    initialConnectionState, finalConnectionState, skipCallerFrames, additionalDataList.ToArray());
            }
        }

        public static List<string> GetParametersInfo(this DbCommand command, params string[] additionalData)
        {
            // Get info about connection and parameters
            List<string> parameters = new List<string>();

            List<DbParameter> parametersList = new List<DbParameter>();

            // Collect command parameters
            foreach (var parameter in command.Parameters)
            {
                // An entry that is not a DbParameter becomes null and prints with an empty name
                // and the value "NULL".
                parametersList.Add(parameter as DbParameter);
            }

            var parametersToParse = parametersList.Select(x =>
            {
                // Only a null Value becomes "NULL". DBNull.Value is not null and prints as an
                // empty string.
                var value = x?.Value ?? "NULL";
                if (value is string)
                {
                    value = ((string)value).Replace(Environment.NewLine, " ");
                }
                return $@"""{x?.ParameterName}"": ""{value}""";
            }).ToArray();

            // Parse parameters
            if (parametersToParse != null && parametersToParse.Length > 0)
                parameters.Add(@"Parameters: {" + string.Join(", ", parametersToParse) + "}");
            else
                parameters.Add(@"Parameters: {}");

            // Add additional data
            parameters.AddRange(additionalData);

            return parameters;
        }

        /// <summary>
        /// When the flush fails, the list keeps growing and every later add tries the flush again.
        /// </summary>
        private static void PutInBuffer(string line)
        {
            buffer.Add(line);
            if (buffer.Count >= bufferSize)
            {
                FlushBuffer();
            }
        }

        /// <summary>
        /// Adds all the lines before checking the size once, so the buffer can exceed bufferSize by
        /// up to the array's length before it is flushed.
        /// </summary>
        private static void PutInBuffer(string[] lines)
        {
            buffer.AddRange(lines);
            if (buffer.Count >= bufferSize)
            {
                FlushBuffer();
            }
        }
    }
}
