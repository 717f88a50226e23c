namespace Brivitro.Data.Base.Commands.Parameters.Types;

/// <summary>
/// A module (subject area) as edited in the documentation, with its diagram settings and custom fields.
/// </summary>
public class Module : BaseWithCustomFields
{
    public int Id { get; set; }
    public readonly string ObjectType = "MODULE";
    public string Title { get; set; }
    public string Description { get; set; }
    public string DescriptionPlain { get; set; }
    public string ErdLinkStyle { get; set; }
    public bool? ErdShowTypes { get; set; }
    public bool? ErdShowNullable { get; set; }
    public string DisplayDocumentationNameMode { get; set; }
}
