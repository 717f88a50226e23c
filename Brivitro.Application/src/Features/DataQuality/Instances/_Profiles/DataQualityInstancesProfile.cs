/*
 * Defines AutoMapper mappings between data-quality instance commands, stored failed rows and
 * persistence models. Create and update commands become write models, and the parser helpers
 * serialize their rule parameters and failed-row column and sorting settings into stored form.
 * Stored failed rows go the other way, and their values are deserialized for the response. Members
 * not configured here follow AutoMapper's name-matching conventions.
 */
namespace Brivitro.Application.Features.DataQuality.Instances._Profiles;

using AutoMapper;
using Commands.CreateDataQualityInstance;
using Queries.GetDataQualityFailedRows;
using Commands.UpdateDataQualityInstance;
using Brivitro.Persistence.Features.DataQuality.Instances.Models;
using Brivitro.DataQuality.Services.JsonParsers;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.Repository.EntityFrameworkModel.QueryMappings.Common;
using Brivitro.Shared.Enums;

public class DataQualityInstancesProfile : Profile
{
    public DataQualityInstancesProfile()
    {
        // In the create mapping, ColumnId is set only when the object type string resolves to
        // Column, and any other type gives null. For example, a column object with ObjectId 42
        // maps to ColumnId 42, while a table object maps to null.
        CreateMap<CreateDataQualityInstanceCommand, DataQualityCreateInstance>()
            .ForMember(
                dest => dest.ColumnId,
                opt => opt.MapFrom(src =>
                    SharedObjectTypeEnum.StringToType(src.ObjectType) == SharedObjectTypeEnum.ObjectType.Column
                        ? (int?)src.ObjectId
                        : null
                )
            )
            .ForMember(
                dest => dest.Parameters,
                opt => opt.MapFrom(src =>
                    RuleInstanceParametersParser.Serialize(src.Parameters)
                )
            )
            .ForMember(
                dest => dest.FailedRowsColumnsIds,
                opt => opt.MapFrom(src =>
                    FailedRowDataFieldsParser.Serialize(src.FailedRowsColumnsIds)
                )
            )
            .ForMember(
                dest => dest.FailedRowsColumnsAdditional,
                opt => opt.MapFrom(src =>
                    FailedRowDataFieldsParser.Serialize(src.FailedRowsColumnsAdditional)
                )
            )
            .ForMember(
                dest => dest.FailedRowsColumnsSorting,
                opt => opt.MapFrom(src =>
                    FailedRowSortFieldsParser.Serialize(src.OrderByColumns)
                )
            );
        
        // In the mapping for stored failed rows, SpecifyKind marks FirstSeen and LastSeen as UTC
        // without shifting their clock value, because it changes only the Kind. The stored Values
        // are deserialized into the response's structure.
        CreateMap<FailedRows, GetDataQualityFailedRowsResponse>()
            .ForMember(
                failedRow => failedRow.FirstSeen,
                options => options.MapFrom(dqFailedRow => 
                    DateTime.SpecifyKind(dqFailedRow.FirstSeen, DateTimeKind.Utc))
            )
            .ForMember(
                failedRow => failedRow.LastSeen,
                options => options.MapFrom(dqFailedRow => 
                    DateTime.SpecifyKind(dqFailedRow.LastSeen, DateTimeKind.Utc))
            )
            .ForMember(
                failedRow => failedRow.Values,
                options => options.MapFrom(dqFailedRow => 
                    FailedRowsValuesParser.Deserialize(dqFailedRow.Values))
            );
        
        // Unlike the create mapping, the update mapping applies a condition to the failed-row
        // settings. When SaveFailedRows is false, all three failed-row settings map to null
        // instead of the serialized command lists. Parameters are always serialized.
        CreateMap<UpdateDataQualityInstanceCommand, DataQualityInstanceUpdate>()
            .ForMember(
                dest => dest.Parameters,
                opt => opt.MapFrom(src =>
                    RuleInstanceParametersParser.Serialize(src.Parameters)
                )
            )
            .ForMember(
                dest => dest.FailedRowsColumnsIds,
                opt => opt.MapFrom(src =>
                    src.SaveFailedRows ? FailedRowDataFieldsParser.Serialize(src.FailedRowsColumnsIds) : null
                )
            )
            .ForMember(
                dest => dest.FailedRowsColumnsAdditional,
                opt => opt.MapFrom(src =>
                    src.SaveFailedRows ? FailedRowDataFieldsParser.Serialize(src.FailedRowsColumnsAdditional) : null
                )
            )
            .ForMember(
                dest => dest.FailedRowsColumnsSorting,
                opt => opt.MapFrom(src =>
                    src.SaveFailedRows ? FailedRowSortFieldsParser.Serialize(src.OrderByColumns) : null
                )
            );
        
        // Maps a rule instance to a database identifier with its type. Id comes from DatabaseId,
        // and Type comes from the Class of the related Database.
        CreateMap<DqRuleInstances, DatabaseIdWithType>().ForMember(
            dst => dst.Id, 
            src => src.MapFrom(instance => instance.DatabaseId)
        ).ForMember(
            dst => dst.Type, 
            src => src.MapFrom(instance => instance.Database.Class)
        );
    }
}
