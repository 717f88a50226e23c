/*
 * Carries the cardinality of each key side and an object class.
 */
namespace Brivitro.Repository.Services.Features.Dependencies.DTO;

public class DependencyTypeDetailsDTO
{
    public string FkCardinality { get; set; }
    public string PkCardinality { get; set; }
    public string ObjectClass { get; set; }
}
