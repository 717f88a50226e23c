/*
 * Assembles a full flat menu tree from one in-memory tree service and passes root and child
 * requests straight through to it. GetTree asks for all roots with no edit-permission filtering,
 * then fetches each root's children as a non-linking tree, one root at a time.
 */
using Brivitro.Repository.EntityFrameworkModel.Context;
using Brivitro.Repository.Services.Features.Menus.DTO;
using Brivitro.Repository.Services.Features.Menus.Interfaces;
using Brivitro.Repository.Services.SqlServer.Services;
namespace Brivitro.Repository.Services.SqlServer.Features.Menus.Services;
public class InMemoryMenuServiceManager : BaseService
{
    readonly IInMemoryMenuTreeService inMemoryMenuTreeService;
    public InMemoryMenuServiceManager(RepositoryDbContext repositoryContext, IInMemoryMenuTreeService inMemoryMenuTreeService) : base(repositoryContext)
    {
        this.inMemoryMenuTreeService = inMemoryMenuTreeService;
    }

    public async Task<IEnumerable<MenuNodeDTO>> GetTree(CancellationToken ct = default)
    {
        var result = new List<MenuNodeDTO>();
        var rootNodes = await inMemoryMenuTreeService.GetRootObjects(false, false, ct);
        foreach (var rootObject in rootNodes)
        {
            var childrenNodes = await inMemoryMenuTreeService.GetChildObjects(rootObject.ObjectId, false, ct);
            // HasSubnodes is set from whether any child came back for this root.
            rootObject.HasSubnodes = childrenNodes.Count() > 0;
            // Childless roots are dropped unless the service's AddEmptyRootNodes allows them.
            if (!rootObject.HasSubnodes && !inMemoryMenuTreeService.AddEmptyRootNodes)
            {
                continue;
            }

            // Each kept root is followed directly by its own children in the output.
            result.Add(rootObject);
            result.AddRange(childrenNodes);
        }

        return result;
    }

    public Task<List<MenuNodeDTO>> GetRootObjects(bool fetchEditPermission, bool fetchOnlyWithEditPermission, CancellationToken cancellationToken = default)
    {
        return inMemoryMenuTreeService.GetRootObjects(fetchEditPermission, fetchOnlyWithEditPermission, cancellationToken);
    }

    public Task<IEnumerable<MenuNodeDTO>> GetChildObjects(int rootId, bool isLinkingTree, CancellationToken ct = default)
    {
        return inMemoryMenuTreeService.GetChildObjects(rootId, isLinkingTree, ct);
    }
}
