/*
 * Maps TableId, Name and Description of UniqueConstraints for Sieve filtering only, then applies
 * the shared helper; nothing in this class is sortable.
 */
using Brivitro.Repository.EntityFrameworkModel.Models;
using Sieve.Services;
using System.Diagnostics.CodeAnalysis;

namespace Brivitro.Api.Configuration.Sieve.ModelConfigurations;

[ExcludeFromCodeCoverage]
public class SieveConfigurationForUniqueConstraints : ISieveConfiguration
{
    public void Configure(SievePropertyMapper mapper)
    {
        // The tableId key lets a request narrow constraints to one TableId value.
        mapper.Property<UniqueConstraints>(uniqueConstraint => uniqueConstraint.TableId)
            .CanFilter()
            .HasName("tableId");

        mapper.Property<UniqueConstraints>(uniqueConstraint => uniqueConstraint.Name)
            .CanFilter()
            .HasName("name");

        mapper.Property<UniqueConstraints>(uniqueConstraint => uniqueConstraint.Description)
            .CanFilter()
            .HasName("description");

        SieveConfigurationForFields.Configure<UniqueConstraints>(mapper);
    }
}
