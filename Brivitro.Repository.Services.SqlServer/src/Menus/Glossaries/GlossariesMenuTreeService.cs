/*
 * Builds the glossary menu tree. Root nodes are the glossaries the current user may view, or only
 * those they may edit, sorted by title. Child nodes are the terms stored under one glossary's
 * database id. Both queries project straight into tree models through Entity Framework. Root
 * loading also reads the user's global permissions to fill in edit rights.
 */
using Brivitro.Application.Features.Menus.Enums;
using Brivitro.Persistence;
using Brivitro.Repository.EntityFrameworkModel.Context;
using Brivitro.Repository.EntityFrameworkModel.QueryMappings;
using Brivitro.Repository.Services.Features.Glossaries.Interfaces.Queries;
using Brivitro.Repository.Services.Features.Menus.Interfaces;
using Brivitro.Repository.Services.Settings;
using Brivitro.Repository.Services.SqlServer.Features.Menus.Services;
using Brivitro.UserContext.Features.User;
using Microsoft.EntityFrameworkCore;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace Brivitro.Repository.Services.SqlServer.Features.Menus.Glossaries;
public class GlossariesMenuTreeService : BaseMenuTreeService, IGlossariesMenuTreeService, IInMemoryMenuTreeObjectService
{
	private readonly ICurrentUserService currentUserService;
    private readonly IGlossariesQueryService glossariesQueryService;
    private readonly IUnitOfWork unitOfWork;

    public GlossariesMenuTreeService(
		RepositoryDbContext repositoryContext,
		ICurrentUserService currentUserService,
        IGlossariesQueryService glossariesQueryService,
        IUnitOfWork unitOfWork) : base(repositoryContext)
    {
		this.currentUserService = currentUserService;
        this.glossariesQueryService = glossariesQueryService;
        this.unitOfWork = unitOfWork;
    }

    public bool AddEmptyRootNodes => true;

    public MenuTreeType MenuTreeType => MenuTreeType.Glossaries;

    /// <summary>
    /// Returns all terms of the glossary whose DatabaseId equals rootObjectId as a flat list, with
    /// ParentId carrying the term hierarchy. The isLinkingTree argument is not used.
    /// </summary>
    public Task<List<EntryTreeQueryModel>> GetChildObjects(int? rootObjectId, bool isLinkingTree, CancellationToken ct = default)
	{
		return RepositoryContext.GlossaryTerms
			.Where(x => x.DatabaseId == rootObjectId)
			.Select(entry => new EntryTreeQueryModel
			{
				DatabaseId = entry.DatabaseId,
				Id = entry.TermId,
				Title = entry.Title,
				ParentId = entry.ParentId,
				ObjectType = entry.Type.Code,
				IconId = entry.Type.IconId,
				OrdinalPosition = entry.Type.Sort,
				WorkflowStatusId = entry.WorkflowStatusId
			})
			.ToListAsync(ct);
	}

    public async Task<IEnumerable<TreeQueryModel>> GetRootObjects(bool fetchEditPermission, bool fetchOnlyWithEditPermission, CancellationToken ct = default)
	{
        // The edit-permission query is used when only editable glossaries are wanted, and the
        // viewable query otherwise. Neither gets an extra filter.
        var glossariesQuery = fetchOnlyWithEditPermission switch
        {
            true => await glossariesQueryService.GetGlossariesWithEditPermissionsQuery(filterExpression: null, ct: ct),
            _ => await glossariesQueryService.GetViewableGlossariesQuery(filterExpression: null, ct: ct)
        };

        // This is read once before the query, so the global documentation-edit flag enters the
        // projection as a fixed value.
        var globalPermissions = await unitOfWork.GlobalPermissionsRepository.GetByCurrentUserAsync(ct);

        return await glossariesQuery
			.Select(glossary => new TreeQueryModel()
			{
				DatabaseId = glossary.DatabaseId,
				ObjectType = glossary.Class,
				Subtype = glossary.Type,
				Title = glossary.Title,
				HasEditPermission = fetchOnlyWithEditPermission ? true : (fetchEditPermission ? (globalPermissions.HasDocumentationEdit || RepositoryContext.CachePermissionsDatabasesFull.Any(perm =>
							perm.UserId == currentUserService.Id && perm.ObjectId == glossary.DatabaseId && perm.DocumentationEdit == 1)) : null),
				HasChildren = glossary.GlossaryTerms.Any()
			}).OrderBy(x => x.Title).ToListAsync(ct);
	}
}
