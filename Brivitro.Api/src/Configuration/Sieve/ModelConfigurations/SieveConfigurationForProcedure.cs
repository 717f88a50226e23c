/*
 * Maps seven Procedures properties for Sieve filtering under camel-case keys and then applies the
 * shared helper. None of the seven is marked sortable, so a sort term on these keys gets no
 * mapping from this class.
 */
using Brivitro.Repository.EntityFrameworkModel.Models;
using Sieve.Services;
using System.Diagnostics.CodeAnalysis;

namespace Brivitro.Api.Configuration.Sieve.ModelConfigurations;

[ExcludeFromCodeCoverage]
public class SieveConfigurationForProcedure : ISieveConfiguration
{
    public void Configure(SievePropertyMapper mapper)
    {
        mapper.Property<Procedures>(procedure => procedure.DatabaseId)
            .CanFilter()
            .HasName("databaseId");

        mapper.Property<Procedures>(procedure => procedure.ObjectType)
            .CanFilter()
            .HasName("objectType");

        mapper.Property<Procedures>(procedure => procedure.Title)
            .CanFilter()
            .HasName("title");

        mapper.Property<Procedures>(procedure => procedure.Name)
            .CanFilter()
            .HasName("name");

        mapper.Property<Procedures>(procedure => procedure.Schema)
            .CanFilter()
            .HasName("schema");

        // Exposed as descriptionPlain, the same key that the Tables and Lookups configurations use
        // for their plain description.
        mapper.Property<Procedures>(procedure => procedure.DescriptionPlain)
            .CanFilter()
            .HasName("descriptionPlain");

        mapper.Property<Procedures>(procedure => procedure.DescriptionSource)
            .CanFilter()
            .HasName("descriptionSource");

        SieveConfigurationForFields.Configure<Procedures>(mapper);
    }
}
