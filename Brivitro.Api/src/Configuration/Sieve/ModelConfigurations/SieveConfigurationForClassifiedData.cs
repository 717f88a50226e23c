/*
 * Makes three ClassifiedData columns filterable under camelCase query names, with Description
 * exposed as "columnDescription". It then adds whatever SieveConfigurationForFields.Configure maps
 * for the ClassifiedData type.
 */
using Brivitro.Repository.EntityFrameworkModel.QueryMappings;
using Sieve.Services;

namespace Brivitro.Api.Configuration.Sieve.ModelConfigurations
{
    public class SieveConfigurationForClassifiedData : ISieveConfiguration
    {
        public void Configure(SievePropertyMapper mapper)
        {
            mapper.Property<ClassifiedData>(classifiedData => classifiedData.TableName).CanFilter().HasName("tableName");
            mapper.Property<ClassifiedData>(classifiedData => classifiedData.DatabaseTitle).CanFilter().HasName("databaseTitle");
            mapper.Property<ClassifiedData>(classifiedData => classifiedData.Description).CanFilter().HasName("columnDescription");

            SieveConfigurationForFields.Configure<ClassifiedData>(mapper);
        }
    }
}
