using System.Collections.Generic;

namespace Brivitro.Data.Base.Commands.Parameters.Types;

/// <summary>
/// A procedure (or function) as edited in the documentation: its texts, custom fields and the modules it belongs to.
/// </summary>
public class Procedure : BaseWithCustomFields
{
    public int Id { get; set; }
    public string ObjectType { get; set; } = "PROCEDURE";
    public string Title { get; set; }
    public string Description { get; set; }
    public string DescriptionPlain { get; set; }
    public List<ObjectId> Modules { get; set; } = new List<ObjectId>();
}
