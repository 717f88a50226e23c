using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.Repository.Services.Features.Configuration.Interfaces;
using Brivitro.Repository.Services.Features.Configuration.Tools;
using Brivitro.Repository.Services.Features.DataLineage.ObjectLevel.Tools;
using Xunit;
using ConfigurationRow = Brivitro.Repository.EntityFrameworkModel.Models.Configuration;

namespace Brivitro.Repository.Services.Tests;

public class LoginMethodsAndLineageTests
{
    [Theory]
    [InlineData(null)]
    [InlineData("")]
    public void An_OAuth2_login_method_stored_without_a_value_is_reported_off(string value)
    {
        var rows = new[] { new ConfigurationRow { Key = "AUTHENTICATION_GOOGLE", Value = value, IsDefault = false } };

        var method = new SecuritySettingsMapper(Array.Empty<IAuthorizationConfigurationCreationHandler>())
            .CreateOAuth2LoginMethodDTO(rows, "AUTHENTICATION_GOOGLE");

        Assert.False(method.Value);
        Assert.Null(method.ClientId);
    }

    [Fact]
    public void A_flow_without_a_column_id_is_skipped_when_the_context_columns_are_gathered()
    {
        var process = new DataProcesses { ProcessorId = 9, ProcessorType = "PROCEDURE" };
        DataColumnsFlows Flow(int? outflowColumnId, int? inflowColumnId) => new()
        {
            Outflow = new DataFlows { ObjectId = 1, ObjectType = "TABLE", Process = process },
            Inflow = new DataFlows { ObjectId = 2, ObjectType = "TABLE", Process = process },
            OutflowColumnId = outflowColumnId,
            InflowColumnId = inflowColumnId
        };
        var flows = new[] { Flow(7, 8), Flow(5, null) };

        var columns = flows.GetProcessorContextElements(null, 9, "PROCEDURE");

        Assert.Equal(new[] { 7, 8 }, columns.OrderBy(x => x));
    }
}
