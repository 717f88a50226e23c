/*
 * Converts the persistence-layer column entity into three public API response shapes through
 * AutoMapper configuration registered when this profile is constructed. The simple and detailed
 * responses share one helper that builds the nested column properties object, so both expose the
 * same property set, and the detailed form adds audit metadata and a wrapped plain description.
 * The linked-object form flattens a column into string fields and tags it with the shared column
 * object type. Members not configured here are left to AutoMapper's name matching.
 */
using System;
using AutoMapper;
using Brivitro.CommonModels.Extensions;
using Brivitro.Public.Models.Public.v1.Common;
using Brivitro.Public.Models.Public.v1.Features.Columns.Responses;
using Brivitro.Public.Models.Public.v1.Features.LinkedObjects;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.Shared.Enums;

namespace Brivitro.Persistence.Profiles.Columns
{
    public class ColumnsPublicProfile : Profile
    {
        public ColumnsPublicProfile()
        {
            // Id needs an explicit source because the entity names its key ColumnId.
            CreateMap<Repository.EntityFrameworkModel.Models.Columns, SimpleColumnResponse>()
                .ForMember(dest => dest.Id,
                    opt => opt.MapFrom(src => src.ColumnId))
                .ForMember(dest => dest.Properties,
                    opt => opt.MapFrom(src => CreateColumnProperties(src)));

            // The four audit fields are grouped into a new nested MetadataResponse, and the raw
            // Description is wrapped so clients read it as DescriptionPlain.Plain.
            CreateMap<Repository.EntityFrameworkModel.Models.Columns, DetailedColumnResponse>()
                .ForMember(dest => dest.Id,
                    opt => opt.MapFrom(src => src.ColumnId))
                .ForMember(dest => dest.Metadata,
                    opt => opt.MapFrom(src => new MetadataResponse()
                    {
                        LastModificationDate = src.LastModificationDate,
                        ModifiedBy = src.ModifiedBy,
                        CreationDate = src.CreationDate,
                        CreatedBy = src.CreatedBy
                    }))
                .ForMember(dest => dest.Properties,
                    opt => opt.MapFrom(src => CreateColumnProperties(src)))
                .ForMember(dest => dest.DescriptionPlain,
                    opt => opt.MapFrom(src => new DescriptionPlainResponse()
                    {
                        Plain = src.Description
                    }));
                

            // Type does not read the source at all, so every column maps to the same type string
            // produced from the shared object-type enum for Column.
            CreateMap<Repository.EntityFrameworkModel.Models.Columns, LinkedObjectResponse>()
                .ForMember(dest => dest.Id,
                    opt => opt.MapFrom(src => src.ColumnId))
                .ForMember(dest => dest.Type,
                    opt => opt.MapFrom(_ =>
                        Convert.ToString(
                            SharedObjectTypeEnum.TypeToString(SharedObjectTypeEnum.ObjectType.Column))))
                .ForMember(dest => dest.SubType,
                    opt => opt.MapFrom(src => Convert.ToString(src.ItemType)))
                .ForMember(dest => dest.Name,
                    opt => opt.MapFrom(src => Convert.ToString(src.Name)))
                .ForMember(dest => dest.Title,
                    opt => opt.MapFrom(src => Convert.ToString(src.Title)))
                .ForMember(dest => dest.Status,
                    opt => opt.MapFrom(src => Convert.ToString(src.Status)))
                .ForMember(dest => dest.Source,
                    opt => opt.MapFrom(src => Convert.ToString(src.Source)));
        }


        /// <summary>
        /// A new ColumnProperties is created on each call and filled by copying entity fields one
        /// to one, including Datatype into the differently cased DataType.
        /// </summary>
        private static ColumnProperties CreateColumnProperties(Repository.EntityFrameworkModel.Models.Columns column)
        {
            return new ColumnProperties()
            {
                DataType = column.Datatype,
                ItemType = column.ItemType,
                Source = column.Source,
                Nullable = column.Nullable,
                IsIdentity = column.IsIdentity,
                IsComputed = column.IsComputed,
                ComputedFormula = column.ComputedFormula,
                DefaultValue = column.DefaultValue,
                DataLength = column.DataLength,
                OrdinalPosition = column.OrdinalPosition,
                Sort = column.Sort,
                Status = column.Status,
                Level = column.Level
            };
        }
    }
}
