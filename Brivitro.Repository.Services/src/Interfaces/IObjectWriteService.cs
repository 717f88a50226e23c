namespace Brivitro.Repository.Services.Interfaces;

/// <summary>
/// Marks the write service of a documented object (area, domain, table, column).
/// </summary>
public interface IObjectWriteService
{
}
