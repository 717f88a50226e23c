/*
 * Registers the AutoMapper map from stored rule definitions to the detailed rule model. Parameters
 * and Restrictions are turned from their stored form into typed lists by their parsers, and other
 * members map by name.
 */
using AutoMapper;
using Brivitro.DataQuality.Models.JsonParsers;
using Brivitro.DataQuality.Services.JsonParsers;
using Brivitro.Persistence.Features.DataQuality.Rules.Models;
using Brivitro.Repository.EntityFrameworkModel.Models;


namespace Brivitro.Persistence.Features.DataQuality.Rules.Profiles;

public class DataQualityRuleProfile : Profile
{
    public DataQualityRuleProfile()
    {
        CreateMap<DqRuleDefinitions, DataQualityDetailedRule>()
            .ForMember(dest => dest.Parameters,
                opt => opt.MapFrom(src => RuleDefinitionParametersParser.Deserialize(src.Parameters)))
            .ForMember(dest => dest.Restrictions,
                opt => opt.MapFrom(src => RuleRestrictionsParser.Deserialize(src.Restrictions)));
    }
}
