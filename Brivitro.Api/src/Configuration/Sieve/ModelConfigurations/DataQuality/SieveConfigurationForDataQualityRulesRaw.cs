/*
 * Registers filter-only Sieve names for DataQualityRuleDefinitionRaw (name, description,
 * dimension, library, data type and object type). Rule listings built on this model can therefore
 * be filtered but not sorted through Sieve.
 */
using Brivitro.Persistence.Features.DataQuality.Rules.Models;
using Sieve.Services;

namespace Brivitro.Api.Configuration.Sieve.ModelConfigurations.DataQuality;

public class SieveConfigurationForDataQualityRulesRaw : ISieveConfiguration
{
    public void Configure(SievePropertyMapper mapper)
    {
        mapper.Property<DataQualityRuleDefinitionRaw>(dataQualityRuleDefinitionRaw => dataQualityRuleDefinitionRaw.Name)
            .CanFilter().HasName("name");
        mapper.Property<DataQualityRuleDefinitionRaw>(table => table.Description)
            .CanFilter().HasName("description");
        mapper.Property<DataQualityRuleDefinitionRaw>(table => table.Dimension)
            .CanFilter().HasName("dimension");
        mapper.Property<DataQualityRuleDefinitionRaw>(table => table.Library)
            .CanFilter().HasName("library");
        // The plural DataTypes property is exposed under the singular name "dataType", so a filter
        // such as dataType==x is applied to DataTypes.
        mapper.Property<DataQualityRuleDefinitionRaw>(table => table.DataTypes)
            .CanFilter().HasName("dataType");
        mapper.Property<DataQualityRuleDefinitionRaw>(table => table.ObjectType)
            .CanFilter().HasName("objectType");
    }
}
