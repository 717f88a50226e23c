/*
 * Turns Tables entity rows into three public response shapes: a simple data set, a detailed data
 * set and a linked-object entry. Each map renames TableId to Id. The two data set maps also gather
 * flat table columns into a nested properties object. The maps are defined when the profile is
 * constructed, and AutoMapper uses them once the profile is added to its configuration.
 */
using System;
using AutoMapper;
using Brivitro.Public.Models.Public.v1.Features.DataSets.Responses;
using Brivitro.Public.Models.Public.v1.Features.LinkedObjects;
using Brivitro.Repository.EntityFrameworkModel.Models;
namespace Brivitro.Persistence.Profiles.DataSets
{
    /// <summary>
    /// Holds only map definitions and keeps no state beyond what the base Profile records.
    /// </summary>
    public class DataSetsPublicProfile : Profile
    {
        public DataSetsPublicProfile()
        {
            // Builds a fresh DataSetProperties for each mapped row from twelve table columns.
            // Destination members not configured here are left to AutoMapper's match-by-name
            // convention. For example, a row with TableId 5 yields a response whose Id is 5.
            CreateMap<Tables, SimpleDataSetResponse>()
                .ForMember(dest => dest.Id, opt => opt.MapFrom(src => src.TableId))
                .ForMember(dest => dest.Properties, opt => opt.MapFrom(src => new DataSetProperties
                {
                    Source = src.Source,
                    Definition = src.Definition,
                    Status = src.Status,
                    Location = src.Location,
                    Language = src.Language,
                    StatsSource = src.StatsSource,
                    StatsRowCount = src.StatsRowCount,
                    StatsRowCountFiltered = src.StatsRowCountFiltered,
                    StatsDatetime = src.StatsDatetime,
                    ExternalId = src.ExternalId,
                    LinkedSourceId = src.LinkedSourceId,
                    StatsWhereFilter = src.StatsWhereFilter
                }));

            // Repeats the same DataSetProperties block as the simple map, so adding or renaming a
            // property means editing both maps to keep the two responses in step. The plain
            // description is wrapped in its own response object. The metadata block renames
            // columns, so Dbms dates become Database dates and Synchronization fields become
            // Import fields.
            CreateMap<Tables, DetailedDataSetResponse>()
                .ForMember(dest => dest.Id, opt => opt.MapFrom(src => src.TableId))
                .ForMember(dest => dest.DescriptionPlain, opt => opt.MapFrom(src => new Public.Models.Public.v1.Common.DescriptionPlainResponse
                {
                    Plain = src.DescriptionPlain
                }))
                .ForMember(dest => dest.Properties, opt => opt.MapFrom(src => new DataSetProperties
                {
                    Source = src.Source,
                    Definition = src.Definition,
                    Status = src.Status,
                    Location = src.Location,
                    Language = src.Language,
                    StatsSource = src.StatsSource,
                    StatsRowCount = src.StatsRowCount,
                    StatsRowCountFiltered = src.StatsRowCountFiltered,
                    StatsDatetime = src.StatsDatetime,
                    ExternalId = src.ExternalId,
                    LinkedSourceId = src.LinkedSourceId,
                    StatsWhereFilter = src.StatsWhereFilter
                }))
                .ForMember(dest => dest.Metadata, opt => opt.MapFrom(src => new Public.Models.Public.v1.Common.ObjectMetadataResponse
                {
                    DatabaseCreationDate = src.DbmsCreationDate,
                    DatabaseLastModificationDate = src.DbmsLastModificationDate,
                    ImportDate = src.SynchronizationDate,
                    ImportedBy = src.SynchronizedBy,
                    LastModificationDate = src.LastModificationDate,
                    ModifiedBy = src.ModifiedBy,
                    CreationDate = src.CreationDate,
                    CreatedBy = src.CreatedBy
                }));

            // Passes each descriptive field through Convert.ToString, so every column, whatever
            // its source type, comes out as text.
            CreateMap<Tables, LinkedObjectResponse>()
                .ForMember(dest => dest.Id, opt => opt.MapFrom(src => src.TableId))
                .ForMember(dest => dest.Type, opt => opt.MapFrom(src => Convert.ToString(src.ObjectType)))
                .ForMember(dest => dest.SubType, opt => opt.MapFrom(src => Convert.ToString(src.Subtype)))
                .ForMember(dest => dest.Name, opt => opt.MapFrom(src => Convert.ToString(src.Name)))
                .ForMember(dest => dest.Title, opt => opt.MapFrom(src => Convert.ToString(src.Title)))
                .ForMember(dest => dest.Status, opt => opt.MapFrom(src => Convert.ToString(src.Status)))
                .ForMember(dest => dest.Source, opt => opt.MapFrom(src => Convert.ToString(src.Source)));
        }
    }
}
