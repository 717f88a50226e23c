/*
 * Holds one entry of a Result: an optional property name, a message and its severity.
 */
namespace Brivitro.Shared.Tools.Utils
{
    public sealed class ResultError
    {
        public string PropertyName { get; set; }

        public string Message { get; set; }

        public ErrorLevel ErrorLevel { get; set; }
    }
}
