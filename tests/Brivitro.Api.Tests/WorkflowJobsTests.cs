using Brivitro.Application.Features.Menus.Enums;
using Brivitro.Application.Features.WorkflowStatuses.Queries.GetAssetsInStatusCountQuery;
using Brivitro.Persistence.Common.Models;
using Brivitro.Persistence.Features.Workflows.Models;
using MediatR;
using Microsoft.Extensions.DependencyInjection;
using Xunit;

namespace Brivitro.Api.Tests;

/// <summary>
/// The workflow routes are behind a licence filter: their handlers run through the API's own registration.
/// </summary>
public class WorkflowJobsTests(SeedB api) : IClassFixture<SeedB>
{
    [Fact]
    public async Task AStewardHubSectionWithoutWorkflowsCountsNoAssets()
    {
        var result = await api.Send(services => services
            .GetRequiredService<IRequestHandler<GetAssetsInStatusCountQuery, Result<RefreshableCollectionResponse<GetAssetsInStatusCountResponse>>>>()
            .Handle(new GetAssetsInStatusCountQuery(StewardHubRootNodesEnum.StewardHubRootNodes.DataModel, true), default));

        Assert.True(result.IsSuccess);
        Assert.Empty(result.Value.Items);
    }
}
