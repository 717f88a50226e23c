/*
 * Maps TablesRelations properties for Sieve: Name is filterable and sortable, and Title and
 * Description are filterable only. The shared helper is then applied.
 */
using Brivitro.Repository.EntityFrameworkModel.Models;
using Sieve.Services;
using System.Diagnostics.CodeAnalysis;

namespace Brivitro.Api.Configuration.Sieve.ModelConfigurations;

[ExcludeFromCodeCoverage]
public class SieveConfigurationForTablesRelations : ISieveConfiguration
{
    public void Configure(SievePropertyMapper mapper)
    {
        mapper.Property<TablesRelations>(tablesRelation => tablesRelation.Name)
            .CanFilter()
            .CanSort()
            .HasName("name");

        mapper.Property<TablesRelations>(tablesRelation => tablesRelation.Title)
            .CanFilter()
            .HasName("title");

        mapper.Property<TablesRelations>(tablesRelation => tablesRelation.Description)
            .CanFilter()
            .HasName("description");

        // The helper runs last, after the three mappings above are registered on the same mapper.
        SieveConfigurationForFields.Configure<TablesRelations>(mapper);
    }
}
