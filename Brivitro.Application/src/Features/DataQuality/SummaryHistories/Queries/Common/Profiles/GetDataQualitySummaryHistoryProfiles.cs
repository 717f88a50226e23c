/*
 * Registers one AutoMapper conversion that turns a list of raw summaries into a summary history.
 * ConvertUsing hands the whole conversion to the AggregateSummaryHistory extension instead of
 * mapping member by member.
 */
using AutoMapper;
using Brivitro.Application.Features.DataQuality.Summaries.Queries.Common.Extensions;
using Brivitro.Application.Features.DataQuality.SummaryHistories.Queries.Common.Models;
using Brivitro.Persistence.Features.DataQuality.Summaries.Models;

namespace Brivitro.Application.Features.DataQuality.SummaryHistories.Queries.Common.Profiles;

public class GetDataQualitySummaryHistoryProfiles: Profile
{
    public GetDataQualitySummaryHistoryProfiles()
    {
        CreateMap<List<DataQualitySummaryRaw>, DataQualitySummaryHistory>()
            .ConvertUsing(src => src.AggregateSummaryHistory());
    }
}
