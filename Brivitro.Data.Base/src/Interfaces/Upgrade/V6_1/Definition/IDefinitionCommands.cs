namespace Brivitro.Data.Base.Interfaces.Upgrade.V6_1.Definition
{
    /// <summary>
    /// The schema changes of this upgrade step: it has none of its own (its DefinitionCommandsBase only fixes the
    /// "Upgrade.V6_1.Definition" resource key).
    /// </summary>
    public interface IDefinitionCommands
    {
    }
}
