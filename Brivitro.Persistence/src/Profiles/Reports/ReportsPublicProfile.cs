/*
 * Configures AutoMapper to turn a stored report entity into three public response shapes: a simple
 * report, a detailed report and a linked-object entry. Each mapping renames the entity's key
 * columns and builds nested objects from flat columns, so API shapes can differ from the table
 * layout. Members not configured here are filled by AutoMapper's same-name convention.
 */
using Brivitro.Public.Models.Public.v1.Features.LinkedObjects;
using Brivitro.Public.Models.Public.v1.Features.Reports;
using Brivitro.Public.Models.Public.v1.Features.Reports.Responses;
using Brivitro.Repository.EntityFrameworkModel.Models;

namespace Brivitro.Persistence.Profiles.Reports;

public class ReportsPublicProfile: AutoMapper.Profile
{
    public ReportsPublicProfile()
    {
        // ReportId becomes Id and DatabaseId becomes ReportingId, and seven report columns are
        // packed into one nested ReportProperties object.
        CreateMap<Repository.EntityFrameworkModel.Models.Reports, SimpleReportResponse>()
            .ForMember(dest => dest.Id, opt => opt.MapFrom(src => src.ReportId))
            .ForMember(dest => dest.ReportingId, opt => opt.MapFrom(src => src.DatabaseId))
            .ForMember(dest => dest.Properties, opt => opt.MapFrom(src => new ReportProperties
            {
                Definition = src.Definition,
                EmbedUrl = src.EmbedUrl,
                Url = src.Url,
                Location = src.Location,
                Language = src.Language,
                Status = src.Status,
                Source = src.Source,
            }));

        // This builds the same ReportProperties as the simple map, so a report column added to one
        // map should also be added to the other for the two responses to match.
        CreateMap<Repository.EntityFrameworkModel.Models.Reports, DetailedReportResponse>()
            .ForMember(dest => dest.Id, opt => opt.MapFrom(src => src.ReportId))
            .ForMember(dest => dest.ReportingId, opt => opt.MapFrom(src => src.DatabaseId))
            .ForMember(dest => dest.DescriptionPlain, opt => opt.MapFrom(src => new Public.Models.Public.v1.Common.DescriptionPlainResponse
            {
                Plain = src.DescriptionPlain
            }))
            .ForMember(dest => dest.Metadata, opt => opt.MapFrom(src => new Public.Models.Public.v1.Common.ObjectMetadataResponse
            {
                ImportedBy = src.SynchronizedBy,
                ImportDate = src.SynchronizationDate,
                DatabaseCreationDate = src.DbmsCreationDate,
                DatabaseLastModificationDate = src.DbmsLastModificationDate,
                ModifiedBy = src.ModifiedBy,
                LastModificationDate = src.LastModificationDate,
                CreatedBy = src.CreatedBy,
                CreationDate = src.CreationDate,
            }))
            .ForMember(dest => dest.Properties, opt => opt.MapFrom(src => new ReportProperties
            {
                Definition = src.Definition,
                EmbedUrl = src.EmbedUrl,
                Url = src.Url,
                Location = src.Location,
                Language = src.Language,
                Status = src.Status,
                Source = src.Source,
            }));

        // Every descriptive member goes through Convert.ToString, so the linked-object entry
        // carries text whatever the entity's column types are.
        CreateMap<Repository.EntityFrameworkModel.Models.Reports, LinkedObjectResponse>()
            .ForMember(dest => dest.Id, opt => opt.MapFrom(src => src.ReportId))
            .ForMember(dest => dest.Type, opt => opt.MapFrom(src => Convert.ToString(src.ObjectType)))
            .ForMember(dest => dest.SubType, opt => opt.MapFrom(src => Convert.ToString(src.Subtype)))
            .ForMember(dest => dest.Name, opt => opt.MapFrom(src => Convert.ToString(src.Name)))
            .ForMember(dest => dest.Title, opt => opt.MapFrom(src => Convert.ToString(src.Title)))
            .ForMember(dest => dest.Status, opt => opt.MapFrom(src => Convert.ToString(src.Status)))
            .ForMember(dest => dest.Source, opt => opt.MapFrom(src => Convert.ToString(src.Source)))
            ;
    }
}
