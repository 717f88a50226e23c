using System.ComponentModel.DataAnnotations;
using Brivitro.Repository.EntityFrameworkModel.Customization;

namespace Brivitro.Repository.Services.Features.Dependencies;

/// <summary>
/// Input parameters for GetDependencies method.
/// </summary>
public class DependencyInformation
{

    /// <summary>
    /// Name of server to which object belongs to.
    /// Will be ignored for file sources.
    /// </summary>
    [Required]
    public string Server { get; set; }
    /// <summary>
    /// Database name to which object belongs to.
    /// For file sources whole file title should be provided.
    /// </summary>
    [Required]
    public string Database { get; set; }
    /// <summary>
    /// Schema to which object belongs to.
    /// By default for most sources schema is not set for other sources
    /// it indicates for example if object is in folder - usually this
    /// should be left empty.
    /// </summary>
    public string Schema { get; set; }
    /// <summary>
    /// Name of the object (table, view, etc.)
    /// </summary>
    [Required]
    public string Name { get; set; }
    /// <summary>
    /// Type of the object (TABLE (BASE TABLE), VIEW, DATABASE, etc.)
    /// </summary>
    [Required]
    public string ObjectType { get; set; }
    /// <summary>
    /// Internal identifier of database subobject
    /// </summary>
    public int DatabaseId { get; set; }
    /// <summary>
    /// Internal identifier of object
    /// </summary>
    [Required]
    public int ObjectId { get; set; }
}
