namespace Brivitro.Data.Base.Commands.Executing;

/// <summary>
/// Lets callers cancel a command without knowing its type.
/// </summary>
public interface ICommandExtended
{
    /// <summary>
    /// Cancel command execution.
    /// </summary>
    void Cancel();
}
