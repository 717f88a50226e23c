/*
 * Lets requests filter and sort GlossaryTermTypes by Title under the key title; no other property
 * of the type is mapped here.
 */
using Brivitro.Repository.EntityFrameworkModel.Models;
using Sieve.Services;
using System.Diagnostics.CodeAnalysis;

namespace Brivitro.Api.Configuration.Sieve.ModelConfigurations;

[ExcludeFromCodeCoverage]
public class SieveConfigurationForGlossaryTermTypes : ISieveConfiguration
{
    public void Configure(SievePropertyMapper mapper)
    {
        mapper.Property<GlossaryTermTypes>(type => type.Title)
            .CanFilter()
            .CanSort()
            .HasName("title");
    }
}
