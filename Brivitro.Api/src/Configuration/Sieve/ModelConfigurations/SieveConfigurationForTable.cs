/*
 * Maps seven Tables properties for Sieve filtering under camel-case keys and then applies the
 * shared helper to the same mapper; none is marked sortable here.
 */
using Brivitro.Repository.EntityFrameworkModel.Models;
using Sieve.Services;
using System.Diagnostics.CodeAnalysis;

namespace Brivitro.Api.Configuration.Sieve.ModelConfigurations;

[ExcludeFromCodeCoverage]
public class SieveConfigurationForTable : ISieveConfiguration
{
    public void Configure(SievePropertyMapper mapper)
    {
        // Filter only. DatabaseId, ObjectType, Schema and the rest use the same keys as in the
        // Procedures configuration, so one set of filter keys works for both.
        mapper.Property<Tables>(table => table.DatabaseId)
            .CanFilter()
            .HasName("databaseId");

        mapper.Property<Tables>(table => table.ObjectType)
            .CanFilter()
            .HasName("objectType");

        mapper.Property<Tables>(table => table.Title)
            .CanFilter()
            .HasName("title");

        mapper.Property<Tables>(table => table.Name)
            .CanFilter()
            .HasName("name");

        mapper.Property<Tables>(table => table.Schema)
            .CanFilter()
            .HasName("schema");

        mapper.Property<Tables>(table => table.DescriptionPlain)
            .CanFilter()
            .HasName("descriptionPlain");

        mapper.Property<Tables>(table => table.DescriptionSource)
            .CanFilter()
            .HasName("descriptionSource");

        SieveConfigurationForFields.Configure<Tables>(mapper);
    }
}
