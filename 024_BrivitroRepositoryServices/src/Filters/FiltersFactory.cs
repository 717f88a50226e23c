namespace Brivitro.Repository.Services.Filters;

/// <summary>
/// Gives the one FiltersManager that the query filter extension consults. Filters are added to it
/// with Register; a filter not registered for a model is skipped by its callers.
/// </summary>
public static class FiltersFactory
{
    private static readonly FiltersManager manager = new FiltersManager();

    public static FiltersManager Get() => manager;
}
