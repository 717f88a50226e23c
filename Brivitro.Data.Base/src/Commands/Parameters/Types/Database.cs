namespace Brivitro.Data.Base.Commands.Parameters.Types;

/// <summary>
/// A documentation (database) as edited: its name, texts and custom fields.
/// </summary>
public class Database : BaseWithCustomFields
{
    public int Id { get; set; }
    public readonly string ObjectType = "DOCUMENTATION";
    public string Name { get; set; }
    public string Title { get; set; }
    public string Description { get; set; }
    public string DescriptionPlain { get; set; }
}
