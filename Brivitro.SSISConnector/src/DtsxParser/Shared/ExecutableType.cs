namespace Brivitro.SSISConnector.DtsxParser.Shared
{
    /// <summary>
    /// Kinds of executables that the parser tells apart by the DTS:ExecutableType value. Loops and
    /// sequences are containers; every other executable is a task.
    /// </summary>
    public static class ExecutableType
    {
        public enum ExecutableTypeEnum
        {
            FORLOOP,
            FOREACHLOOP,
            SEQUENCE
        }

        /// <summary>
        /// Maps "STOCK:FORLOOP", "STOCK:FOREACHLOOP" and "STOCK:SEQUENCE" (case-insensitive) to the
        /// enum. Any other value, such as "Microsoft.Pipeline", gives null.
        /// </summary>
        public static ExecutableTypeEnum? ConvertExecutableTypeStringToEnum(string executableType)
        {
            switch (executableType?.Trim().ToUpperInvariant())
            {
                case "STOCK:FORLOOP":
                    return ExecutableTypeEnum.FORLOOP;
                case "STOCK:FOREACHLOOP":
                    return ExecutableTypeEnum.FOREACHLOOP;
                case "STOCK:SEQUENCE":
                    return ExecutableTypeEnum.SEQUENCE;
                default:
                    return null;
            }
        }
    }
}
