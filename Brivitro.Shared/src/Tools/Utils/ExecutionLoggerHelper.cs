/*
 * Reads two environment variables that switch off the Entity Framework logger and the execution
 * logger.
 */
using System;

namespace Brivitro.Shared.Tools.Utils
{
    public static class ExecutionLoggerHelper
    {
        private const string BLOCK_EF_LOGGER_SYSTEM_ENVIRONMENT_NAME = "BRIVITRO_BLOCK_EF_LOGGER";
        private const string BLOCK_EXECUTION_LOGGER_SYSTEM_ENVIRONMENT_NAME = "BRIVITRO_BLOCK_EXECUTION_LOG";

        public static bool IsEntityFrameworkLoggerDisabled()
        {
            // Only a value that bool.TryParse accepts as true, such as "true" or "TRUE", disables
            // the logger. Unset, empty or unparseable values such as "1" leave it enabled.
            return bool.TryParse(Environment.GetEnvironmentVariable(BLOCK_EF_LOGGER_SYSTEM_ENVIRONMENT_NAME), out bool isValueBlocked) && isValueBlocked;
        }

        public static bool IsExecutionLoggerDisabled()
        {
            return bool.TryParse(Environment.GetEnvironmentVariable(BLOCK_EXECUTION_LOGGER_SYSTEM_ENVIRONMENT_NAME), out bool isValueBlocked) && isValueBlocked;
        }
    }
}
