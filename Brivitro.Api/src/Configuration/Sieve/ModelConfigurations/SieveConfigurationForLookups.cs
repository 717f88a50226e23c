/*
 * Maps Lookups properties for Sieve filtering under camel-case keys, with Name the only one that
 * is also sortable, and then applies the shared helper to the same mapper.
 */
using Brivitro.Repository.EntityFrameworkModel.Models;
using Sieve.Services;
using System.Diagnostics.CodeAnalysis;

namespace Brivitro.Api.Configuration.Sieve.ModelConfigurations;

[ExcludeFromCodeCoverage]
public class SieveConfigurationForLookups : ISieveConfiguration
{
    public void Configure(SievePropertyMapper mapper)
    {
        // Filter only, so requests can narrow lookups by databaseId but cannot order by it.
        mapper.Property<Lookups>(lookups => lookups.DatabaseId)
            .CanFilter()
            .HasName("databaseId");

        mapper.Property<Lookups>(table => table.Title)
            .CanFilter()
            .HasName("title");

        mapper.Property<Lookups>(table => table.Name)
            .CanFilter()
            .CanSort()
            .HasName("name");

        mapper.Property<Lookups>(table => table.DescriptionPlain)
            .CanFilter()
            .HasName("descriptionPlain");

        SieveConfigurationForFields.Configure<Lookups>(mapper);
    }
}
