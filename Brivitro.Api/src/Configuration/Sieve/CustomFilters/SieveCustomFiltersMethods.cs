using Sieve.Services;

namespace Brivitro.Api.Configuration.Sieve.CustomFilters
{
    /// <summary>
    /// The API's named Sieve filters. The queries filter through the properties mapped in ModelConfigurations, so no
    /// filter of its own is defined here; a filter name that is not mapped is refused by the processor.
    /// </summary>
    public class SieveCustomFiltersMethods : ISieveCustomFilterMethods
    {
    }
}
