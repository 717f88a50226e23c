/*
 * Maps Name, Login and Email of Licenses for filtering under the keys name, login and email; none
 * is marked sortable, so a sort term on these keys gets no mapping.
 */
using Brivitro.Repository.EntityFrameworkModel.Models;
using Sieve.Services;
using System.Diagnostics.CodeAnalysis;

namespace Brivitro.Api.Configuration.Sieve.ModelConfigurations;

[ExcludeFromCodeCoverage]
public class SieveConfigurationForLicenses : ISieveConfiguration
{
    public void Configure(SievePropertyMapper mapper)
    {
        mapper.Property<Licenses>(license => license.Name)
            .CanFilter()
            .HasName("name");
        mapper.Property<Licenses>(license => license.Login)
            .CanFilter()
            .HasName("login");
        mapper.Property<Licenses>(license => license.Email)
            .CanFilter()
            .HasName("email");
    }
}
