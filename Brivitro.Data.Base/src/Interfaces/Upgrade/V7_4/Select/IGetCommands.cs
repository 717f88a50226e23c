namespace Brivitro.Data.Base.Interfaces.Upgrade.V7_4.Select
{
    /// <summary>
    /// The read queries of this upgrade step: it has none of its own (its GetCommandsBase only fixes the
    /// "Upgrade.V7_4.Select" resource key).
    /// </summary>
    public interface IGetCommands
    {
    }
}
