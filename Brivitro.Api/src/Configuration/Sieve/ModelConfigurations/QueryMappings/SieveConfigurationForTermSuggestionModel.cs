/*
 * Makes TermSuggestionModel filterable and sortable by "termName", which maps to TermName; no
 * other property of the model is mapped here.
 */
using Brivitro.Repository.EntityFrameworkModel.QueryMappings.Portal.StewardHubQueryMappings;
using Sieve.Services;

namespace Brivitro.Api.Configuration.Sieve.ModelConfigurations.QueryMappings;

public class SieveConfigurationForTermSuggestionModel : ISieveConfiguration
{
    public void Configure(SievePropertyMapper mapper)
    {
        mapper.Property<TermSuggestionModel>(model => model.TermName)
            .CanFilter().CanSort().HasName("termName");
    }
}
