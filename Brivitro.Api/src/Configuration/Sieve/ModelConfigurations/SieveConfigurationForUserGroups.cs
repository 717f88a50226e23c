/*
 * Lets requests filter and sort UserGroups by Name under the key name; it is the only property
 * this class maps.
 */
using Brivitro.Repository.EntityFrameworkModel.Models;
using Sieve.Services;
using System.Diagnostics.CodeAnalysis;

namespace Brivitro.Api.Configuration.Sieve.ModelConfigurations;

[ExcludeFromCodeCoverage]
public class SieveConfigurationForUserGroups : ISieveConfiguration
{
    public void Configure(SievePropertyMapper mapper)
    {
        mapper.Property<UserGroups>(userGroup => userGroup.Name)
            .CanFilter()
            .CanSort()
            .HasName("name");
    }
}
