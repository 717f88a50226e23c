/*
 * Makes Databases filterable by Title, DbmsVersion, Class and Type under camelCase query names. It
 * then adds whatever SieveConfigurationForFields.Configure maps for the Databases type, as the
 * classified data configuration does.
 */
using Sieve.Services;
using Brivitro.Repository.EntityFrameworkModel.Models;

namespace Brivitro.Api.Configuration.Sieve.ModelConfigurations
{
    public class SieveConfigurationForDatabase : ISieveConfiguration
    {
        public void Configure(SievePropertyMapper mapper)
        {
            mapper.Property<Databases>(database => database.Title).CanFilter().HasName("title");
            mapper.Property<Databases>(database => database.DbmsVersion).CanFilter().HasName("dbmsVersion");
            mapper.Property<Databases>(database => database.Class).CanFilter().HasName("class");
            mapper.Property<Databases>(database => database.Type).CanFilter().HasName("type");

            SieveConfigurationForFields.Configure<Databases>(mapper);
        }
    }
}
