/*
 * Models an operation's outcome as a list of ResultError entries, with Result<T> adding a data
 * payload. Success depends only on whether any entry has ErrorLevel.Error, so entries at other
 * levels leave the result successful. Static factories build empty, successful or error results,
 * and From builds a new result over another result's error list.
 */
using System.Collections.Generic;
using System.Linq;

namespace Brivitro.Shared.Tools.Utils
{
    public class Result<T> : Result
    {
        public T Data { get; set; }

        public static Result<T> Success(T data)
        {
            return new Result<T>() { Data = data };
        }

        /// <summary>
        /// Overwrites Data and leaves Errors untouched, so a failed result stays failed.
        /// </summary>
        public void AddData(T data)
        {
            Data = data;
        }
    }

    public class Result
    {
        /// <summary>
        /// Recomputed on every access by scanning Errors, so an empty list counts as success.
        /// </summary>
        public bool IsSuccess => !Errors.Where(x => x.ErrorLevel == ErrorLevel.Error).Any();
        public bool IsFailure => !IsSuccess;
        /// <summary>
        /// The private setter lets only the From factories replace the list.
        /// </summary>
        public List<ResultError> Errors { get; private set; } = new List<ResultError>();

        /// <summary>
        /// The new result shares the same list object as the source rather than a copy, so an error
        /// added to either one afterwards shows up in both.
        /// </summary>
        public static Result<T> From<T>(Result result, T data)
        {
            return new Result<T>()
            {
                Data = data,
                Errors = result.Errors
            };
        }

        public static Result From(Result result)
        {
            return new Result() { Errors = result.Errors };
        }

        public static Result<T> Empty<T>()
        {
            return new Result<T>();
        }

        public static Result Empty()
        {
            return new Result();
        }

        public static Result Success()
        {
            return new Result();
        }

        public static Result<T> Success<T>(T data)
        {
            return Result<T>.Success(data);
        }

        /// <summary>
        /// The protected constructor means instances come only from the factories or from
        /// Result&lt;T&gt;.
        /// </summary>
        protected Result()
        {
        }

        /// <summary>
        /// A call such as Error&lt;T&gt;("a", "b") binds to the propertyName overload, because a
        /// string does not convert to ErrorLevel. A single string binds here as the message.
        /// </summary>
        public static Result<T> Error<T>(string message, ErrorLevel errorLevel = ErrorLevel.Error)
        {
            Result<T> errorResult = Empty<T>();
            errorResult.AddError(null, message, errorLevel);
            return errorResult;
        }

        /// <summary>
        /// The result keeps its data yet reports IsFailure when the level is Error.
        /// </summary>
        public static Result<T> ErrorWithData<T>(T data, string message, ErrorLevel errorLevel = ErrorLevel.Error)
        {
            Result<T> errorResult = Success<T>(data);
            errorResult.AddError(null, message, errorLevel);
            return errorResult;
        }

        public static Result Error(string message, ErrorLevel errorLevel = ErrorLevel.Error)
        {
            var errorResult = Empty();
            errorResult.AddError(null, message, errorLevel);
            return errorResult;
        }

        public static Result<T> Error<T>(string propertyName, string message, ErrorLevel errorLevel = ErrorLevel.Error)
        {
            Result<T> errorResult = Empty<T>();
            errorResult.AddError(propertyName, message, errorLevel);
            return errorResult;
        }

        public static Result Error(string propertyName, string message, ErrorLevel errorLevel = ErrorLevel.Error)
        {
            var errorResult = Empty();
            errorResult.AddError(propertyName, message, errorLevel);
            return errorResult;
        }

        public void AddError(string propertyName, string message, ErrorLevel errorLevel = ErrorLevel.Error)
        {
            Errors.Add(new ResultError()
            {
                PropertyName = propertyName,
                Message = message,
                ErrorLevel = errorLevel
            });
        }

        /// <summary>
        /// PropertyName stays null here. AddError("a", "b") binds to the three-parameter overload
        /// instead, which takes "a" as the property name.
        /// </summary>
        public void AddError(string message, ErrorLevel errorLevel = ErrorLevel.Error)
        {
            Errors.Add(new ResultError()
            {
                Message = message,
                ErrorLevel = errorLevel
            });
        }
    }
}
