/*
 * Loads data-quality column instances that match the query and returns them as a collection of
 * public models, each with a flag saying whether the current user may edit it. The raw rows come
 * from the instances repository. The current user's table and database permissions are then
 * loaded, one lookup per kind, covering only the distinct ids in those rows. Each row's flag is
 * set from one of the two permission sets, chosen by its rule type. The rows are then mapped and
 * wrapped in a success result.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using AutoMapper;
using Brivitro.Application.Common.Interfaces.Mediator;
using Brivitro.Application.Features.DataQuality.Columns.Queries.Common.Models;
using Brivitro.Application.Features.Permissions.Tools;
using Brivitro.Helpers.Extensions;
using Brivitro.Persistence;
using Brivitro.Persistence.Common.Enums;
using Brivitro.Persistence.Common.Models;
using Brivitro.Persistence.Features.DataQuality.Instances.Models;
using Brivitro.Public.Models.Public.v1.Common;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.UserContext.Features.RepositoryConnection;

namespace Brivitro.Application.Features.DataQuality.Columns.Queries.GetDataQualityInstances;

internal sealed class GetDataQualityInstancesQueryHandler
       : IQueryRequestHandler<GetDataQualityInstancesQuery,
           CollectionResponse<DataQualityColumnInstance>>
{
    private readonly IUnitOfWork _unitOfWork;
    private readonly IMapper _mapper;


    public GetDataQualityInstancesQueryHandler(IUnitOfWork unitOfWork,
        IMapper mapper, CustomRepositoryContext customRepositoryContext)
    {
        _unitOfWork = unitOfWork;
        _mapper = mapper;
    }

    public async Task<Result<CollectionResponse<DataQualityColumnInstance>>> Handle(
        GetDataQualityInstancesQuery request, CancellationToken cancellationToken)
    {
        var dataQualityColumnRawInstances = await _unitOfWork.DataQualityInstancesRepository
            .GetAllInstancesAsync(request, cancellationToken);
        // This runs before mapping, so the mapped models are built from rows whose flag is already
        // set.
        await UpdateCanEditProperty(dataQualityColumnRawInstances);
        var mappedResult = _mapper.Map<IEnumerable<DataQualityColumnInstance>>(dataQualityColumnRawInstances);
        var response = new CollectionResponse<DataQualityColumnInstance>(mappedResult);
        return Result<CollectionResponse<DataQualityColumnInstance>>.Success(response);
    }

    /// <summary>
    /// Both permission sets are fetched even when no row needs one of them. An empty list gives
    /// empty id sets, and no flag is set.
    /// </summary>
    private async Task UpdateCanEditProperty(IReadOnlyList<DataQualityColumnInstanceRaw> dataQualityColumnRawInstances)
    {
        var tablePermissions = await GetTablePermissions(dataQualityColumnRawInstances);
        var databasePermissions = await GetDatabasesPermissions(dataQualityColumnRawInstances);
        dataQualityColumnRawInstances.ForEach(instance =>
        {
            // The match is exact and case-sensitive, so a null or differently cased rule type is
            // checked against the table permission instead.
            if (instance.RuleType != "CUSTOM_SQL")
                instance.CanEdit = PermissionTools.IsPermittedToAction(RoleActionType.RoleAction.DocumentationEdit,
                    tablePermissions, instance.TableId);
            else
                instance.CanEdit = PermissionTools.IsPermittedToAction(
                    RoleActionType.RoleAction.ManageExternalQueries,
                    databasePermissions, instance.DatabaseId);
        });
    }

    private async Task<IEnumerable<PermissionsObjectFullModel>> GetTablePermissions(
        IReadOnlyList<DataQualityColumnInstanceRaw> dataQualityColumnRawInstances)
    {
        // Duplicates are removed first: rows on tables 5, 5 and 7 request permissions for just 5
        // and 7.
        var tableIds = dataQualityColumnRawInstances.Select(instance => instance.TableId).Distinct();
        return await _unitOfWork.TablePermissionsRepository
            .GetTablesPermissionsByCurrentUserIdAsync(tableIds);
    }

    /// <summary>
    /// Only rows with a custom SQL rule use this set, where the database id decides the result.
    /// </summary>
    private async Task<IEnumerable<PermissionsObjectFullModel>> GetDatabasesPermissions(
        IReadOnlyList<DataQualityColumnInstanceRaw> dataQualityColumnRawInstances)
    {
        var databaseIds = dataQualityColumnRawInstances.Select(instance => instance.DatabaseId).Distinct();
        return await _unitOfWork.DataSourcePermissionsRepository
            .GetDatabasesPermissionsByCurrentUserIdAsync(databaseIds);
    }
}
