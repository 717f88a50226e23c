/*
 * Makes three DqRuleDefinitions properties filterable as isBuiltIn, type and objectType, and none
 * of them sortable. These names apply only to queries over this entity, apart from the raw rule
 * model's own mappings.
 */
using Brivitro.Repository.EntityFrameworkModel.Models;
using Sieve.Services;

namespace Brivitro.Api.Configuration.Sieve.ModelConfigurations.DataQuality;

public class SieveConfigurationForDataQualityRules : ISieveConfiguration
{
    public void Configure(SievePropertyMapper mapper)
    {
        mapper.Property<DqRuleDefinitions>(dataQualityRuleDefinitionRaw => dataQualityRuleDefinitionRaw.IsBuiltIn)
            .CanFilter().HasName("isBuiltIn");
        mapper.Property<DqRuleDefinitions>(rule => rule.Type)
            .CanFilter().HasName("type");
        mapper.Property<DqRuleDefinitions>(rule => rule.ObjectType)
            .CanFilter().HasName("objectType");
    }
}
