/*
 * Maps eight Parameters properties for Sieve filtering, two of which are also sortable, and then
 * applies the shared helper. ProcedureId and ReportId are both mapped, so a request can filter by
 * either id key.
 */
using Brivitro.Repository.EntityFrameworkModel.Models;
using Sieve.Services;
using System.Diagnostics.CodeAnalysis;

namespace Brivitro.Api.Configuration.Sieve.ModelConfigurations;

[ExcludeFromCodeCoverage]
public class SieveConfigurationForParameters : ISieveConfiguration
{
    public void Configure(SievePropertyMapper mapper)
    {
        mapper.Property<Parameters>(parameters => parameters.ProcedureId)
            .CanFilter()
            .HasName("procedureId");
        mapper.Property<Parameters>(parameters => parameters.ReportId)
            .CanFilter()
            .HasName("reportId");
        mapper.Property<Parameters>(parameters => parameters.Name)
            .CanFilter()
            .HasName("name");
        mapper.Property<Parameters>(parameters => parameters.Description)
            .CanFilter()
            .HasName("description");
        mapper.Property<Parameters>(parameters => parameters.DescriptionSource)
            .CanFilter()
            .HasName("descriptionSource");
        // ParameterMode and OrdinalPosition are the only sortable keys here, so ordering by
        // ordinalPosition is possible but ordering by name is not.
        mapper.Property<Parameters>(parameters => parameters.ParameterMode)
            .CanFilter()
            .CanSort()
            .HasName("parameterMode");
        // The property Datatype is exposed as dataType, with a capital T.
        mapper.Property<Parameters>(parameters => parameters.Datatype)
            .CanFilter()
            .HasName("dataType");
        mapper.Property<Parameters>(parameters => parameters.OrdinalPosition)
            .CanFilter()
            .CanSort()
            .HasName("ordinalPosition");

        SieveConfigurationForFields.Configure<Parameters>(mapper);
    }
}
