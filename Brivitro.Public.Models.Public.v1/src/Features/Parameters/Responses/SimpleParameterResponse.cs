/*
 * A parameter with its procedure id, plain description, metadata and properties; the nested
 * objects have no initializer and stay null unless assigned, and all members have public setters.
 */
using Brivitro.Public.Models.Public.v1.Common;

namespace Brivitro.Public.Models.Public.v1.Features.Parameters.Responses;

public class SimpleParameterResponse
{
    public int Id { get; set; }

    public string Name { get; set; }

    public int ProcedureId { get; set; }

    public DescriptionPlainResponse DescriptionPlain { get; set; }

    public MetadataResponse Metadata { get; set; }

    public ParameterProperties Properties { get; set; }
}
