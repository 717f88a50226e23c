/*
 * Type, length, mode, status and source of a parameter; OrdinalPosition is non-nullable and reads
 * 0 when unset.
 */
namespace Brivitro.Public.Models.Public.v1.Features.Parameters.Responses;

public class ParameterProperties
{
    public string DataLength { get; set; }

    public string DataType { get; set; }

    public string Mode { get; set; }

    public string Status { get; set; }

    public string Source { get; set; }

    public int OrdinalPosition { get; set; }
}
