/*
 * Registers AutoMapper maps for data quality rules: raw rule definitions, detailed rules and a
 * rule-queries request are converted into the shapes used for query processing and failed-row
 * retrieval. Members not configured here map by matching names.
 */
using AutoMapper;
using Brivitro.Application.Features.DataQuality._Common.Models;
using Brivitro.Application.Features.DataQuality.Rules.Queries.GetDataQualityRuleQueries;
using Brivitro.DataQuality.Models.FailedRows.Providers;
using Brivitro.DataQuality.Models.InstanceQueryProcessors;
using Brivitro.DataQuality.Services.JsonParsers;
using Brivitro.Persistence.Features.DataQuality.Rules.Models;

namespace Brivitro.Application.Features.DataQuality.Rules.Profiles;

public class DataQualityRulesProfiles : Profile
{
    public DataQualityRulesProfiles()
    {
        // Restrictions is rebuilt by passing the source value through
        // RuleRestrictionsParser.Deserialize.
        CreateMap<DataQualityRuleDefinitionRaw, DataQualityDefinition>()
            .ForMember(dest => dest.Restrictions, opt => opt.MapFrom(src => RuleRestrictionsParser.Deserialize(src.Restrictions)));

        // Definition and Name are renamed to RuleDefinition and RuleName.
        CreateMap<DataQualityDetailedRule, InstanceQueryProcessingDefinitionInfo>()
            .ForMember(dest => dest.RuleDefinition, opt => opt.MapFrom(src => src.Definition))
            .ForMember(dest => dest.RuleName, opt => opt.MapFrom(src => src.Name));

        // Column id lists, extra columns and ordering are each turned into the context's
        // serialized form by the matching parser.
        CreateMap<GetDataQualityRuleQueriesQuery, FailedRowsQueryProviderContext>()
            .ForMember(dest => dest.FailedRowsColumnsId, opt => opt.MapFrom(src => FailedRowDataFieldsParser.Serialize(src.FailedRowsColumnsIds)))
            .ForMember(dest => dest.SaveFailedRows, opt => opt.MapFrom(src => true))
            .ForMember(dest => dest.FailedRowsColumnsAdditional, opt => opt.MapFrom(src => FailedRowDataFieldsParser.Serialize(src.FailedRowsColumnsAdditional)))
            .ForMember(dest => dest.FailedRowsColumnsSorting, opt => opt.MapFrom(src => FailedRowSortFieldsParser.Serialize(src.OrderByColumns)));
    }
}
