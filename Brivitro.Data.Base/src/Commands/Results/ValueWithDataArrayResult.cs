/*
 * Wraps a result, a message and an array of data items. Constructors without a data argument use
 * an empty array and an empty message, so Data is null only when null is passed as the array.
 */
namespace Brivitro.Data.Base.Commands.Results {
    public class ValueWithDataArrayResult<ResultType, DataType> {
        public ValueWithDataArrayResult() {
            Result = default(ResultType);
            Data = new DataType[0];
            Message = string.Empty;
        }
        public ValueWithDataArrayResult(ResultType result) {
            Result = result;
            Data = new DataType[0];
            Message = string.Empty;
        }
        /// <summary>
        /// When DataType is string, a call with one string after result binds to the message
        /// overload. C# prefers that overload because it applies without expanding params.
        /// </summary>
        public ValueWithDataArrayResult(ResultType result, params DataType[] data) {
            Result = result;
            Data = data;
            Message = string.Empty;
        }
        public ValueWithDataArrayResult(ResultType result, string message) {
            Result = result;
            Data = new DataType[0];
            Message = message;
        }
        /// <summary>
        /// The params array is stored as passed, so an array given by the caller is shared rather
        /// than copied.
        /// </summary>
        public ValueWithDataArrayResult(ResultType result, string message, params DataType[] data) {
            Result = result;
            Data = data;
            Message = message;
        }
        public ResultType Result { get; set; }
        public DataType[] Data { get; set; }
        public string Message { get; set; }
        /// <summary>
        /// Copies Result and Message into the caller's variables; Data is not returned here.
        /// </summary>
        public void PutExecutionInfo(ref ResultType result, ref string message) {
            result = Result;
            message = Message;
        }
    }
}
