/*
 * Maps Triggers properties for Sieve filtering, including two that reach through the Table
 * navigation. Name and Description are each mapped twice under different keys, so clients can use
 * either key for the same property.
 */
using Brivitro.Repository.EntityFrameworkModel.Models;
using Sieve.Services;
using System.Diagnostics.CodeAnalysis;

namespace Brivitro.Api.Configuration.Sieve.ModelConfigurations;

[ExcludeFromCodeCoverage]
public class SieveConfigurationForTriggers : ISieveConfiguration
{
    public void Configure(SievePropertyMapper mapper)
    {
        // The lambda goes through Table, so databaseId filters triggers by a value on their table
        // rather than on the trigger itself.
        mapper.Property<Triggers>(p => p.Table.DatabaseId)
            .CanFilter()
            .HasName("databaseId");

        mapper.Property<Triggers>(p => p.TableId)
            .CanFilter()
            .HasName("tableId");

        // objectType here reads the trigger's own Type, while tableObjectType reads the table's
        // ObjectType.
        mapper.Property<Triggers>(p => p.Type)
            .CanFilter()
            .CanSort()
            .HasName("objectType");

        mapper.Property<Triggers>(p => p.Table.ObjectType)
            .CanFilter()
            .HasName("tableObjectType");

        mapper.Property<Triggers>(p => p.Name)
            .CanFilter()
            .HasName("name");

        mapper.Property<Triggers>(p => p.Name)
            .CanFilter()
            .HasName("displayName");

        mapper.Property<Triggers>(p => p.Description)
            .CanFilter()
            .HasName("description");

        mapper.Property<Triggers>(p => p.Description)
            .CanFilter()
            .HasName("descriptionPlain");

        SieveConfigurationForFields.Configure<Triggers>(mapper);
    }
}
