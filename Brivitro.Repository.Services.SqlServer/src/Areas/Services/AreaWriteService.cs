/*
 * Handles writes to areas: title, description and custom field updates, marking an area link
 * important, linking and unlinking objects, and creating areas. Each field update first loads the
 * tracked area, then passes it with the area type string to the following-object write service and
 * returns that service's result. Link changes are made on tracked entities of the shared
 * repository context and saved with SaveChangesAsync. Linking and unlinking also triggers a
 * permission recalculation.
 */
namespace Brivitro.Repository.Services.SqlServer.Features.Areas.Services;

using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Brivitro.Application.Common.Exceptions;
using Brivitro.MaterializedCacheRecalculator.CachePermissions;
using Brivitro.Repository.EntityFrameworkModel.Context;
using Brivitro.Repository.EntityFrameworkModel.Customization;
using Brivitro.Repository.EntityFrameworkModel.Customization.Interfaces;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.Repository.Services.Features.Areas.Interfaces;
using Brivitro.Repository.Services.Features.Areas.Models.DTO;
using Brivitro.Repository.Services.Features.CustomFields.Interfaces;
using Brivitro.Repository.Services.Features.Following.Interfaces;
using Brivitro.Repository.Services.Features.InformationArchitecture.Areas.Interfaces;
using Brivitro.Repository.Services.Features.InformationArchitecture.Models.Command;
using Brivitro.Repository.Services.Features.LinkedAssets.Extensions;
using Brivitro.Repository.Services.Features.LinkedAssets.Interfaces;
using Brivitro.Repository.Services.Interfaces;
using Brivitro.Repository.Services.SqlServer.Services.WriteServices;
using Brivitro.Shared.Enums;
using Microsoft.EntityFrameworkCore;

public class AreaWriteService : BaseWriteService, IAreaWriteService, ICustomFieldsWriteMarkerService
{
    private readonly IAreaQueryService areaQueryService;
    private readonly IAreaCommandService areaCommandService;
    private readonly IFollowingDatabaseObjectWriteService writeService;
    private readonly ILinksValidationService linksValidationService;
    private readonly IPermissionRecalculationService permissionRecalculationService;

    public AreaWriteService(
        RepositoryDbContext repositoryContext,
        IAreaQueryService areaQueryService,
        IAreaCommandService areaCommandService,
        IFollowingDatabaseObjectWriteService writeService,
        ILinksValidationService linksValidationService,
        IPermissionRecalculationService permissionRecalculationService)
        : base(repositoryContext)
    {
        this.areaQueryService = areaQueryService;
        this.areaCommandService = areaCommandService;
        this.writeService = writeService;
        this.linksValidationService = linksValidationService;
        this.permissionRecalculationService = permissionRecalculationService;
    }

    /// <summary>
    /// The area type in its shared string form, passed along with each field update below.
    /// </summary>
    public string ObjectClass => SharedObjectTypeEnum.TypeToString(SharedObjectTypeEnum.ObjectType.Area);

    public async Task<string[]> UpdateCustomField(int id, string fieldName, string value)
    {
        return await writeService.UpdateCustomField(id, fieldName, value, await this.GetObject(id), ObjectClass);
    }

    public async Task<string> UpdateDescription(int id, string description)
    {
        return await writeService.UpdateDescription(id, description, await this.GetObject(id), ObjectClass);
    }

    public async Task<string> UpdateTitle(int id, string title)
    {
        return await writeService.UpdateTitle(id, title, await this.GetObject(id), ObjectClass);
    }
    public async Task MarkAreaLinkImportant(MarkLinkImportantCommand cmd)
    {
        // Validation runs before any database access, so an invalid command never reaches the
        // lookup.
        cmd.Validate();

        // The link is loaded with tracking, so the IsImportant assignment below is picked up as a
        // change by SaveChangesAsync.
        var areaLink = await this.areaQueryService.GetAreaLinkWithTracking(cmd.Id, cmd.DomainTypeEnum, cmd.ObjectId, cmd.ObjectTypeEnum);

        // If no link matches the area, domain type, object and object type,
        // ObjectNotFoundException is thrown and nothing is saved.
        if (areaLink == null)
        {
            throw new ObjectNotFoundException();
        }

        areaLink.IsImportant = cmd.IsImportant;

        await this.RepositoryContext.SaveChangesAsync();
    }

    public async Task LinkObjects(LinkObjectsCommand cmd)
    {
        var area = await this.areaQueryService.GetAreaWithTracking(cmd.Id);

        // Only objects whose support entry has IsDomainLinkable equal to true pass validation. The
        // unlink list below uses the same rule.
        var validationResAdd = await this.linksValidationService.ValidateLinks(cmd.ObjectsToLinkWithReportingAsDatabase,
            support => support.IsDomainLinkable == true);

        // The area's existing links are loaded once. They are used both to filter the new links
        // and to choose which ones to remove.
        var areaLinks = await this.RepositoryContext.AreaLinks.Where(x => x.Area == area).ToListAsync();
        // Valid links are mapped to area links for this area and filtered through ExceptLinks
        // against the existing links before being added.
        var linksToAdd = validationResAdd.ValidLinks.MapToAreaLinks(area.AreaId).ExceptLinks(areaLinks);

        this.RepositoryContext.AddRange(linksToAdd);

        var validationResRemove = await this.linksValidationService.ValidateLinks(cmd.ObjectsToUnlinkWithReportingAsDatabase,
            support => support.IsDomainLinkable == true);

        var linksToRemove = areaLinks.InterceptLinks(validationResRemove.ValidLinks);

        this.RepositoryContext.RemoveRange(linksToRemove);

        // Additions and removals are committed in a single save. The recalculation runs only after
        // that save completes, and not at all if the save throws.
        await this.RepositoryContext.SaveChangesAsync();
        await this.permissionRecalculationService.Recalculate("DATABASE");
    }

    public async Task<int> AddAsync(AreaCreateDTO areaCreateDTO, CancellationToken cancellationToken)
    {
        return await areaCommandService.AddAsync(areaCreateDTO, cancellationToken);
    }

    /// <summary>
    /// Shared lookup for the field updates. It returns the area tracked by the context.
    /// </summary>
    private Task<Areas> GetObject(int id) => areaQueryService.GetAreaWithTracking(id);
}
