/*
 * Maps two GlossaryTerms properties for Sieve filtering, neither of them sortable, and then lets a
 * shared helper add further mappings.
 */
using Brivitro.Repository.EntityFrameworkModel.Models;
using Sieve.Services;
using System.Diagnostics.CodeAnalysis;

namespace Brivitro.Api.Configuration.Sieve.ModelConfigurations;

[ExcludeFromCodeCoverage]
public class SieveConfigurationForGlossaryTerms : ISieveConfiguration
{
    public void Configure(SievePropertyMapper mapper)
    {
        mapper.Property<GlossaryTerms>(glossaryTerm => glossaryTerm.DatabaseId)
            .CanFilter()
            .HasName("databaseId");
        mapper.Property<GlossaryTerms>(glossaryTerm => glossaryTerm.DescriptionPlain)
            .CanFilter()
            .HasName("descriptionPlain");

        // Hands the same mapper to the shared helper, as several other configurations in these
        // files do.
        SieveConfigurationForFields.Configure<GlossaryTerms>(mapper);
    }
}
