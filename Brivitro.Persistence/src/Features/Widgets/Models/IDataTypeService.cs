namespace Brivitro.Persistence.Features.Widgets.Models;

/// <summary>
/// Maps source type names to the small DataTypeEnum set.
/// </summary>
public interface IDataTypeService
{
    /// <summary>
    /// Normalizes a data type name.
    /// </summary>
    /// <param name="type">The data type to normalize.</param>
    /// <returns>Normalized type name.</returns>
    DataTypeEnum Normalize(string type);
}
