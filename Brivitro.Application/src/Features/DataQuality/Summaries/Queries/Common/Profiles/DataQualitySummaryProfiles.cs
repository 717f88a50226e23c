/*
 * Registers an AutoMapper conversion from a list of raw per-rule results to a DataQualitySummary
 * that hands the work to AggregateSummary, so an empty list maps to null.
 */
using System.Collections.Generic;
using AutoMapper;
using Brivitro.Application.Features.DataQuality.Summaries.Queries.Common.Extensions;
using Brivitro.Application.Features.DataQuality.Summaries.Queries.Common.Models;
using Brivitro.Persistence.Features.DataQuality.Summaries.Models;

namespace Brivitro.Application.Features.DataQuality.Summaries.Queries.Common.Profiles;

public class DataQualitySummaryProfiles : Profile
{
    public DataQualitySummaryProfiles()
    {
        CreateMap<List<DataQualitySummaryRaw>, DataQualitySummary>()
            .ConvertUsing(src => src.AggregateSummary());
    }
}
