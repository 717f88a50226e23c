/*
 * Lets requests filter KeywordSimple by its Keyword property under the key keyword; sorting on it
 * is not enabled.
 */
using Brivitro.Repository.EntityFrameworkModel.QueryMappings.Keywords.Similars;
using Sieve.Services;
using System.Diagnostics.CodeAnalysis;

namespace Brivitro.Api.Configuration.Sieve.ModelConfigurations;

[ExcludeFromCodeCoverage]
public class SieveConfigurationForKeywordSimple : ISieveConfiguration
{
    public void Configure(SievePropertyMapper mapper)
    {
        mapper.Property<KeywordSimple>(license => license.Keyword)
            .CanFilter()
            .HasName("keyword");
    }
}
