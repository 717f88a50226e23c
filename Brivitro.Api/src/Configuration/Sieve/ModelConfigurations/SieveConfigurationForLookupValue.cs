/*
 * Maps LookupsValues properties for Sieve. LookupId, Title and Description are filterable, Value
 * is filterable and sortable, and the shared helper then adds its own mappings.
 */
using Brivitro.Repository.EntityFrameworkModel.Models;
using Sieve.Services;
using System.Diagnostics.CodeAnalysis;

namespace Brivitro.Api.Configuration.Sieve.ModelConfigurations;

[ExcludeFromCodeCoverage]
public class SieveConfigurationForLookupValue : ISieveConfiguration
{
    public void Configure(SievePropertyMapper mapper)
    {
        mapper.Property<LookupsValues>(lookupValue => lookupValue.LookupId)
            .CanFilter()
            .HasName("lookupId");

        // The property Value is exposed under the key valueName, so requests use valueName in
        // filters and sorts.
        mapper.Property<LookupsValues>(p => p.Value)
            .CanFilter()
            .CanSort()
            .HasName("valueName");

        mapper.Property<LookupsValues>(p => p.Title)
            .CanFilter()
            .HasName("title");

        mapper.Property<LookupsValues>(p => p.Description)
            .CanFilter()
            .HasName("description");

        SieveConfigurationForFields.Configure<LookupsValues>(mapper);
    }
}
