/*
 * Defines one AutoMapper map from a column profiling history entity to its simple response type.
 */
using AutoMapper;
using Brivitro.Persistence.Features.Profiling.ColumnProfilingHistory;
using Brivitro.Repository.EntityFrameworkModel.Models;

namespace Brivitro.Persistence.Profiles;

public class ColumnProfilingHistoryProfile : Profile
{
    public ColumnProfilingHistoryProfile()
    {
        // The four row counts are bound by hand because the source names differ (a Values prefix,
        // and Nondistinct casing); the remaining members map by matching names.
        CreateMap<ColumnsProfilingHistory, SimpleColumnProfilingHistoryResponse>()
            .ForMember(dest => dest.DistinctRowCount, opt =>
                opt.MapFrom(src => src.ValuesDistinctRowCount))
            .ForMember(dest => dest.NonDistinctRowCount, opt =>
                opt.MapFrom(src => src.ValuesNondistinctRowCount))
            .ForMember(dest => dest.EmptyRowCount, opt =>
                opt.MapFrom(src => src.ValuesEmptyRowCount))
            .ForMember(dest => dest.NullRowCount, opt =>
                opt.MapFrom(src => src.ValuesNullRowCount));
    }
}
