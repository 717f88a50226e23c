/*
 * Serves read-only views of a reporting source, which is a row of the Databases set whose Class
 * equals the reporting type string, along with its linked containers and the object types found
 * under it. Each read loads the row without tracking and checks DocumentationView through the base
 * permission helpers. It then builds the DTO with DatabaseDTOBuilder.BuildReporting and passes the
 * plain description through PlainDescriptionService together with that permission flag. The
 * databaseClass field, set in the constructor, is shared state: it filters rows in GetPageData and
 * keys the rating lookup.
 */
using Brivitro.Repository.EntityFrameworkModel.Context;
using Brivitro.Repository.EntityFrameworkModel.Interfaces;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.Repository.EntityFrameworkModel.Models.Query;
using Brivitro.Repository.Services.Features.CustomFields.Interfaces;
using Brivitro.Repository.Services.Features.DatabaseObjects.Databases.Interfaces;
using Brivitro.Repository.Services.Features.DatabaseObjects.Tables.Interfaces;
using Brivitro.Repository.Services.Features.Databases.Builders;
using Brivitro.Repository.Services.Features.Databases.DTO;
using Microsoft.EntityFrameworkCore;
using Brivitro.Application.Common.Exceptions;
using Brivitro.Repository.Services.SqlServer.Features.DatabasesShared.Services;
using Brivitro.Repository.Services.Features.InformationArchitecture.LinkedContainers.Interfaces;
using Brivitro.Repository.Services.Features.InformationArchitecture.LinkedDomainArea.Models.DTO;
using Brivitro.Repository.Services.Features.LinkedAssets.DTO;
using Brivitro.Repository.Services.Features.ReportingObjects.Interfaces;
using Brivitro.Repository.Services.Features.Reportings.Interfaces;
using Brivitro.Repository.Services.JoinDefinitions;
using Brivitro.Repository.Services.Services;
using Brivitro.Repository.Services.Settings;
using Brivitro.Shared.Enums;
using Brivitro.Application.Features.Permissions.Interfaces.Assets;
using Brivitro.Application.Common.ObjectTypesSupport;
using Brivitro.Shared.Enums.Extensions;
using Brivitro.Persistence;
using Brivitro.Persistence.Common.Enums;
using Brivitro.Persistence.Features.Permissions.Extensions;
using Sieve.Services;
using Brivitro.Repository.Services.Features.Feedback.DTO;
using Brivitro.Repository.Services.Features.Feedback.Interfaces;
using Brivitro.Application.Features.Badges.Services;
using Brivitro.Persistence.Extensions;
using static Brivitro.Shared.Enums.SharedObjectTypeEnum;
using static Brivitro.Shared.Enums.SharedDatabaseClassEnum;

namespace Brivitro.Repository.Services.SqlServer.Features.Reportings;
using Databases = Brivitro.Repository.EntityFrameworkModel.Models.Databases;

public class ReportingService : BaseDatabaseService, IReportingsService
{
    /// <summary>
    /// Rating source used only by GetRatingDTO, and so only on the page-data path.
    /// </summary>
    private readonly IRatingService widgetDataService;

    public ReportingService(
        RepositoryDbContext repositoryContext,
        ITablesEntityService tablesEntityService,
        IReportsEntityService reportsEntityService,
        IDatabasePermissionService databasePermissionService,
        ILinkedContainersService linkedContainersService,
        IRatingService widgetDataService,
        ICurrentUserService currentUserService,
        IObjectCollectionFeedbackService feedbackService,
        IBadgeLinksQueryService badgeLinksQueryService,
        ISieveProcessor sieveProcessor,
        IUnitOfWork unitOfWork)
        : base(repositoryContext, databasePermissionService, linkedContainersService, currentUserService,
            feedbackService, sieveProcessor, tablesEntityService, reportsEntityService, badgeLinksQueryService, unitOfWork)
    {
        // Every class-dependent query and the rating lookup in this service read this inherited
        // field, so it must be set here before any method runs.
        databaseClass = ObjectType.Reporting.TypeToString();
        this.widgetDataService = widgetDataService;
    }

    /// <summary>
    /// Combines the entity, linked containers, custom fields and the permission result into one
    /// DTO. When the user lacks DocumentationView, the description is reduced and IsViewableOnly is
    /// set to true.
    /// </summary>
    public async Task<DatabaseDTO> GetObject(int id, CancellationToken ct = default)
    {
        var includes = new DatabasesJoinsEnum.DatabasesJoins[]
        {
            DatabasesJoinsEnum.DatabasesJoins.DescriptionFormatted
        };
        var reporting = await GetDatabaseEntity(id, includes);

        // The result is used twice, to reduce the description and to set IsViewableOnly, so it is
        // computed once here.
        var isUserPermitted = await HasPermission(id, RoleActionType.RoleAction.DocumentationView);

        var good = new DatabaseDTOBuilder()
            .BuildReporting(reporting);

        // Containers are looked up under ObjectType.Database rather than Reporting, the same key
        // GetContainers uses, so both calls return the same set.
        good.LinkedContainers = await linkedContainersService.Get(ObjectType.Database, id, ct);
        good.Description = PlainDescriptionService.GetPlainDescription(good.Description?.Plain, isUserPermitted);
        good.IsViewableOnly = !isUserPermitted;
        // Custom fields, unlike containers, are fetched under ObjectType.Reporting.
        good.CustomFields = (await GetCustomFields(id, ObjectType.Reporting)).ToArray();

        return good;
    }

    public Task<LinkedContainersDTO> GetContainers(int id, CancellationToken ct = default)
    {
        return linkedContainersService.Get(ObjectType.Database, id, ct);
    }

    /// <summary>
    /// Lighter read for the page header. Only the listed columns are fetched, so every other
    /// property of the projected entity keeps its default value when BuildReporting reads it.
    /// Matching on both id and databaseClass means an id that belongs to a database of another
    /// class counts as not found.
    /// </summary>
    public async Task<DatabaseDTO> GetPageData(int id, CancellationToken cancellationToken = default)
    {
        var result = await RepositoryContext.Databases.AsNoTracking().Select(x => new Databases
        {
            DatabaseId = x.DatabaseId,
            Title = x.Title,
            Type = x.Type,
            DifferentSchema = x.DifferentSchema,
            Name = x.Name,
            Class = x.Class,
            DbmsVersion = x.DbmsVersion,
            ShowSchemaOverride = x.ShowSchemaOverride,
            ShowSchema = x.ShowSchema,
            DescriptionPlain = x.DescriptionPlain
        }).Where(x => x.DatabaseId == id && x.Class.Equals(databaseClass)).FirstOrDefaultAsync(cancellationToken);

        if (result == null)
        {
            ThrowDatabaseNotFoundException(id);
        }

        var documentationView = await permissionService
            .IsUserPermittedToSpecificActionsAsync(id, RoleActionType.RoleAction.DocumentationView);

        var dto = new DatabaseDTOBuilder()
            .BuildReporting(result);

        // A rating is fetched only for users with DocumentationView, and GetRatingDTO also
        // requires CommunityView. Failing either check leaves Rating as the builder produced it.
        if (documentationView)
        {
            dto.Rating = await GetRatingDTO(result, cancellationToken);
        }

        dto.Description = PlainDescriptionService.GetPlainDescription(dto.Description.Plain, documentationView);
        dto.IsViewableOnly = !documentationView;
        return dto;
    }

    public async Task<IEnumerable<ObjectLinkDTO>> GetAvailableTypes(int id, CancellationToken ct = default)
    {
        // Only types that belong to the Reporting database class are kept, after ordering
        // by object type.
        return (await GetAvailableTypesListAsync(id, ct)).OrderByObjectType().Select(x => new ObjectLinkDTO(x))
            .Where(x => ObjectTypeHandler.GetTypesByDatabaseClass(DatabaseClass.Reporting).Any(y => y.TypeString.Equals(x.ObjectType)))
            .ToList();
    }

    /// <summary>
    /// Both queries are filtered by DocumentationView using one fetch of the current user's global
    /// permissions. They stay IQueryable until ToListAsync, so concatenating and grouping become a
    /// single query. The result has one row per object type with its count. For example, three
    /// visible tables of type "Table" and two reports of type "Report" give two rows with counts 3
    /// and 2. SubType repeats the type and IconId is always 0.
    /// </summary>
    private async Task<List<LinkQueryModel>> GetAvailableTypesListAsync(int id, CancellationToken ct)
    {
        var envGlobalPermissions = await unitOfWork.GlobalPermissionsRepository.GetByCurrentUserAsync(ct);

        var tables = RepositoryContext.Tables.FilterByDocumentationView(
                RepositoryContext, currentUserService, envGlobalPermissions)
            .Where(x => x.DatabaseId == id).Select(x => x.ObjectType);
        var reports = RepositoryContext.Reports.FilterByDocumentationView(
                RepositoryContext, currentUserService, envGlobalPermissions)
            .Where(x => x.DatabaseId == id).Select(x => x.ObjectType);
        var objectTypes = tables.Concat(reports)
            .GroupBy(x => x)
            .Select(x => new LinkQueryModel
            {
                ObjectType = x.Key,
                IconId = 0,
                SubType = x.Key,
                Count = x.Count()
            });

        return await objectTypes.ToListAsync(ct);
    }

    // The reporting source with this id; ObjectNotFoundException when there is none. Its
    // description is a column of the row, so the joins ask for nothing more to be loaded.
    private async Task<Databases> GetDatabaseEntity(int id, DatabasesJoinsEnum.DatabasesJoins[] includes)
    {
        var reporting = await RepositoryContext.Databases
            .AsNoTracking()
            .FirstOrDefaultAsync(x => x.DatabaseId == id);
        if (reporting == null)
        {
            throw new ObjectNotFoundException($"Reporting with id: '{id}' not found.");
        }
        return reporting;
    }

    /// <summary>
    /// Returns null unless the user holds CommunityView on this reporting source; otherwise returns
    /// the rating stored under databaseClass and the source's id.
    /// </summary>
    private async Task<RatingDTO> GetRatingDTO(Databases reporting, CancellationToken ct)
    {
        return await HasPermission(reporting.DatabaseId, RoleActionType.RoleAction.CommunityView)
                ? await widgetDataService.GetForObject(databaseClass, reporting.DatabaseId, ct)
                : null;
    }
}
