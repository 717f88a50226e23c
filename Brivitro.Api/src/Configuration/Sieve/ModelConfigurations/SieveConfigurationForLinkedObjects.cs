/*
 * Maps six properties of the public LinkedObjectResponse model for both filtering and sorting
 * under camel-case keys. Each mapping follows the same chain: choose the property, allow filter
 * and sort, then set the key that clients send.
 */
using Brivitro.Public.Models.Public.v1.Features.LinkedObjects;
using Sieve.Services;
using System.Diagnostics.CodeAnalysis;

namespace Brivitro.Api.Configuration.Sieve.ModelConfigurations;

[ExcludeFromCodeCoverage]
public class SieveConfigurationForLinkedObjects : ISieveConfiguration
{
    public void Configure(SievePropertyMapper mapper)
    {

        // Every mapping in this class allows sorting, unlike most configurations here, so clients
        // can order linked objects by any of these six keys.
        mapper.Property<LinkedObjectResponse>(link => link.Status)
            .CanFilter()
            .CanSort()
            .HasName("status");

        mapper.Property<LinkedObjectResponse>(link => link.Source)
            .CanFilter()
            .CanSort()
            .HasName("source");

        mapper.Property<LinkedObjectResponse>(link => link.Title)
            .CanFilter()
            .CanSort()
            .HasName("title");

        mapper.Property<LinkedObjectResponse>(link => link.Name)
            .CanFilter()
            .CanSort()
            .HasName("name");

        mapper.Property<LinkedObjectResponse>(link => link.Type)
            .CanFilter()
            .CanSort()
            .HasName("type");

        mapper.Property<LinkedObjectResponse>(link => link.SubType)
            .CanFilter()
            .CanSort()
            .HasName("subType");
    }
}
