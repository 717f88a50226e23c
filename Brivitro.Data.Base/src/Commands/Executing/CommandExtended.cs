namespace Brivitro.Data.Base.Commands.Executing;

/// <summary>
/// Base for commands that can be stopped part way; IsCancelled is public and settable, so it is not
/// tied to Cancel being called.
/// </summary>
public abstract class CommandExtended : ICommandExtended
{
    /// <summary>
    /// Cancel command execution.
    /// </summary>
    public abstract void Cancel();

    /// <summary>
    /// Flag informing if command was cancelled.
    /// </summary>
    public bool IsCancelled { get; set; }
}
