/*
 * Produces the detail view of one schema update: who described it, when, and through which
 * connection it was captured. GetDetails reads the update and returns null when it does not exist.
 * Otherwise it resolves the author's display name through the license service and maps the
 * remaining fields one by one.
 */
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.Repository.Services.Features.SchemaChangeTracking.DTO;
using Brivitro.Repository.Services.Features.SchemaChangeTracking.Interfaces;
using Brivitro.Repository.Services.Features.SchemaChangeTracking.Interfaces.QueryServices.Counts;
using Brivitro.Repository.Services.Interfaces.Base;
using System;
using System.Threading.Tasks;

namespace Brivitro.Repository.Services.Features.SchemaChangeTracking.Services;

public class SchemaUpdateDetailsService : ISchemaUpdateDetailsService
{
    private readonly IBaseSchemaUpdatesQueryService schemaUpdatesQueryService;
    private readonly ILicenseService licenseService;

    public SchemaUpdateDetailsService(
        IDatabaseSchemaUpdatesQueryService schemaUpdatesQueryService,
        ILicenseService licenseService)
    {
        this.schemaUpdatesQueryService = schemaUpdatesQueryService;
        this.licenseService = licenseService;
    }

    public async Task<SchemaUpdateDetailsDTO> GetDetails(int updateId)
    {
        var data = await schemaUpdatesQueryService.GetSchemaUpdate(updateId);
        if (data == null)
        {
            return null;
        }

        // The author login is looked up as a licensed user. When no license is found or its Name
        // is null, the login itself becomes the display name.
        var licenseForUser = await licenseService.GetUserLicenseByLoginAsync(data.DescriptionBy, false);
        var author = new Persistence.Common.Models.ValueNameDTO()
        {
            Value = data.DescriptionBy,
            DisplayName = licenseForUser?.Name ?? data.DescriptionBy
        };
        // Connection is formatted as database@host - user; for example, Sales, srv01 and admin
        // give "Sales@srv01 - admin", and a null part becomes an empty string. DateTime comes from
        // the description date, while UpdateConnectionDate takes the creation date.
        return new SchemaUpdateDetailsDTO
        {
            Id = data.UpdateId,
            DateTime = data.DescriptionDate,
            Description = data.Description,
            Author = author,

            RepositoryUser = data.RepositoryLogin,
            Connection = $"{data.ConnectionDatabaseName}@{data.ConnectionHost} - {data.ConnectionUser}",
            DBMSVersion = data.ConnectionDbmsVersion,
            UpdateConnectionDate = data.CreationDate
        };
    }
}
