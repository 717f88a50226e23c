/*
 * Maps Roles properties for Sieve: Name for filtering and sorting, and Description for filtering
 * only, with no shared helper applied.
 */
using Brivitro.Repository.EntityFrameworkModel.Models;
using Sieve.Services;
using System.Diagnostics.CodeAnalysis;

namespace Brivitro.Api.Configuration.Sieve.ModelConfigurations;

[ExcludeFromCodeCoverage]
public class SieveConfigurationForRoles : ISieveConfiguration
{
    public void Configure(SievePropertyMapper mapper)
    {
        mapper.Property<Roles>(role => role.Name)
            .CanFilter()
            .CanSort()
            .HasName("name");

        // Filter only, so roles cannot be ordered by description.
        mapper.Property<Roles>(role => role.Description)
            .CanFilter()
            .HasName("description");
    }
}
