/*
 * Carries either a value or a set of application errors, and success depends only on whether the
 * error sequence is empty. Result<T> adds a Value, which is default on failure, and an implicit
 * conversion that wraps any T as a success.
 */
using Brivitro.Persistence.Common.Errors;

namespace Brivitro.Persistence.Common.Models;

public class Result<T> : Result
{
    public T? Value { get; }

    public static Result<T> Success(T value) => new(value, ApplicationError.none);
    
    public static Result<T> Failure(ApplicationError error) => new(default, new[] { error });
    
    public static Result<T> Failure(IEnumerable<ApplicationError> error) => new(default, error);

    public static implicit operator Result<T>(T value) => new(value, ApplicationError.none);

    private Result(T? value, IEnumerable<ApplicationError> errors) : base(errors)
    {
        Value = value;
    }
}

public class Result
{
    public bool IsSuccess { get; }
    
    public bool IsFailure => !IsSuccess;
    
    public IEnumerable<ApplicationError> Errors { get; }
    
    protected Result(IEnumerable<ApplicationError> errors)
    {
        Errors = errors;
        // Computed once at construction, so Failure with an empty sequence yields IsSuccess true.
        IsSuccess = !Errors.Any();
    }

    public static Result Success() => new(ApplicationError.none);
    
    public static Result<T> Success<T>(T value) => Result<T>.Success(value);
    
    public static Result Failure(ApplicationError error) => new(new[] { error });
    
    public static Result Failure(IEnumerable<ApplicationError> error) => new(error);
}
