/*
 * Makes four Domains properties filterable. DomainId is exposed as "id", and the others keep their
 * camelCase property names. No SieveConfigurationForFields mappings are added for this type.
 */
using Sieve.Services;
using Brivitro.Repository.EntityFrameworkModel.Models;

namespace Brivitro.Api.Configuration.Sieve.ModelConfigurations
{
    public class SieveConfigurationForDomains : ISieveConfiguration
    {
        public void Configure(SievePropertyMapper mapper)
        {
            mapper.Property<Domains>(domain => domain.DomainId).CanFilter().HasName("id");
            mapper.Property<Domains>(domain => domain.Type).CanFilter().HasName("type");
            mapper.Property<Domains>(domain => domain.Title).CanFilter().HasName("title");
            mapper.Property<Domains>(domain => domain.DescriptionPlain).CanFilter().HasName("descriptionPlain");
        }
    }
}
