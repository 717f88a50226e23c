/*
 * Maps seven Reports properties for Sieve filtering and then applies the shared helper; none is
 * marked sortable here. The set matches the one used for Procedures and Tables except for the key
 * of DescriptionPlain.
 */
using Brivitro.Repository.EntityFrameworkModel.Models;
using Sieve.Services;
using System.Diagnostics.CodeAnalysis;

namespace Brivitro.Api.Configuration.Sieve.ModelConfigurations;

[ExcludeFromCodeCoverage]
public class SieveConfigurationForReport : ISieveConfiguration
{
    public void Configure(SievePropertyMapper mapper)
    {
        mapper.Property<Reports>(report => report.DatabaseId)
            .CanFilter()
            .HasName("databaseId");

        mapper.Property<Reports>(report => report.ObjectType)
            .CanFilter()
            .HasName("objectType");

        mapper.Property<Reports>(report => report.Title)
            .CanFilter()
            .HasName("title");

        mapper.Property<Reports>(report => report.Name)
            .CanFilter()
            .HasName("name");

        mapper.Property<Reports>(report => report.Schema)
            .CanFilter()
            .HasName("schema");

        // The key here is description.plain, not descriptionPlain as in the Procedures and Tables
        // configurations, so requests against reports must use the dotted form.
        mapper.Property<Reports>(report => report.DescriptionPlain)
            .CanFilter()
            .HasName("description.plain");

        mapper.Property<Reports>(report => report.DescriptionSource)
            .CanFilter()
            .HasName("descriptionSource");

        SieveConfigurationForFields.Configure<Reports>(mapper);
    }
}
