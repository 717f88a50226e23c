/*
 * Holds one dependency object's location (server, database, schema and name), its class, type,
 * status and display data, and nested relation details in DependencyTypeDetails.
 */
namespace Brivitro.Repository.Services.Features.Dependencies.DTO;

public class DependencyObjectDTO
{
    /// <summary>
    /// Id and DatabaseId are nullable, so they can stay unset.
    /// </summary>
    public int? Id { get; set; }
    public int? DatabaseId { get; set; }
    public string Database { get; set; }
    public string Schema { get; set; }
    public string Name { get; set; }
    public string Server { get; set; }
    public string ObjectSource { get; set; }
    public string ObjectStatus { get; set; }
    public string Class { get; set; }
    public string Type { get; set; }
    public string DependencySource { get; set; }
    public string DisplayName { get; set; }
    public bool HasChildren { get; set; }
    public DependencyTypeDetailsDTO DependencyTypeDetails { get; set; }
}
