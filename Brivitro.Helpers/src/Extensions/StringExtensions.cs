namespace Brivitro.Helpers.Extensions
{
    public static class StringExtensions
    {
        public static bool IsNullOrEmpty(this string value) => string.IsNullOrEmpty(value);

        /// <summary>
        /// Replaces each line break (CRLF, CR or LF) with one space, so a description fits on one line.
        /// </summary>
        public static string WithoutNewLines(this string value)
            => value?.Replace("\r\n", " ").Replace("\r", " ").Replace("\n", " ");

        /// <summary>
        /// Upper-cases the first character and keeps the rest as it is; null and "" come back unchanged.
        /// </summary>
        public static string FirstCharToUpper(this string value)
            => string.IsNullOrEmpty(value) ? value : char.ToUpper(value[0]) + value.Substring(1);
    }
}
