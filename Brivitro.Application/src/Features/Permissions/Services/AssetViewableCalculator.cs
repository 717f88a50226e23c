/*
 * Resolves an object type string to a view-permissions repository on the unit of work, then asks
 * that repository whether the object or any of its children allows documentation view.
 * IsAssetViewable calls GetRepository first, so an unmapped type fails before any repository query
 * starts.
 */
using Brivitro.Application.Features.Permissions.Interfaces;
using Brivitro.Persistence;
using Brivitro.Shared.Enums;
using System.Threading;
using System.Threading.Tasks;
using Brivitro.Application.Common.Exceptions;
using Brivitro.Persistence.Features.Permissions.Interfaces;

namespace Brivitro.Application.Features.Permissions.Services;

public class AssetViewableCalculator : IAssetViewableCalculator
{
    /// <summary>
    /// Every repository used here is read from this unit of work.
    /// </summary>
    private readonly IUnitOfWork unitOfWork;

    public AssetViewableCalculator(IUnitOfWork unitOfWork)
    {
        this.unitOfWork = unitOfWork;
    }

    /// <summary>
    /// Throws BrivitroArgumentException for object types that have no view permissions repository
    /// mapped.
    /// </summary>
    public Task<bool> IsAssetViewable(string objectType, int objectId, CancellationToken cancellationToken = default)
    {
        // The method is not async, so an unmapped type throws straight to the caller instead of
        // returning a faulted task.
        var repository = GetRepository(objectType);
        // The repository's task is returned unawaited.
        return repository.HasItselfOrAnyChildrenDocumentationViewAsync(objectId, cancellationToken);
    }

    /// <summary>
    /// StringToType parses the string first, and only the five listed results map to a repository.
    /// </summary>
    private IAssetViewPermissionsRepository GetRepository(string objectType)
    {
        // Folder is checked through the glossary repository and Data_product through the reporting
        // repository.
        return SharedObjectTypeEnum.StringToType(objectType) switch
        {
            SharedObjectTypeEnum.ObjectType.Area => unitOfWork.AreaPermissionsRepository,
            SharedObjectTypeEnum.ObjectType.Domain => unitOfWork.DomainPermissionsRepository,
            SharedObjectTypeEnum.ObjectType.Glossary => unitOfWork.GlossaryPermissionsRepository,
            SharedObjectTypeEnum.ObjectType.Database => unitOfWork.DataSourcePermissionsRepository,
            SharedObjectTypeEnum.ObjectType.Reporting => unitOfWork.ReportingPermissionsRepository,

            _ => throw new BrivitroArgumentException(),
        };
    }
}
