/*
 * Wraps a result with a message that defaults to an empty string. The parameterless constructor
 * leaves Result at the type's default.
 */
namespace Brivitro.Data.Base.Commands.Results {
    public class ValueResult<T> {
        public ValueResult() {
            Result = default(T);
            Message = string.Empty;
        }
        public ValueResult(T result) {
            Result = result;
            Message = string.Empty;
        }
        public ValueResult(T result, string message) {
            Result = result;
            Message = message;
        }
        public T Result { get; set; }
        public string Message { get; set; }
        /// <summary>
        /// Copies both values into the caller's variables, overwriting whatever they held.
        /// </summary>
        public void PutExecutionInfo(ref T result, ref string message) {
            result = Result;
            message = Message;
        }
    }
}
