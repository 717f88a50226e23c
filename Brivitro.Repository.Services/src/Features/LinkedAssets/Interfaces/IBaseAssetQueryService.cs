/*
 * Produces BaseAssetQueryModel queries so tables, procedures, reports, columns and parameters
 * share one shape. GetBaseObjectQuery chooses by object type. The per-kind members take an
 * optional Action callback on GetObjectOptions or GetElementOptions, which configures the query
 * and may be left null.
 */
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.Repository.EntityFrameworkModel.QueryMappings.LinkedAssetsQueryMappings;
using Brivitro.Shared.Enums;
using System;
using System.Linq;
using System.Linq.Expressions;
using System.Threading;
using System.Threading.Tasks;

namespace Brivitro.Repository.Services.Features.LinkedAssets.Interfaces
{
    public interface IBaseAssetQueryService
    {
        Task<IQueryable<BaseAssetQueryModel>> GetBaseObjectQuery(SharedObjectTypeEnum.ObjectType objectType, Action<GetObjectOptions> options = null, CancellationToken ct = default);
        Task<IQueryable<BaseAssetQueryModel>> GetAllBaseObjectQuery(CancellationToken ct = default);
        Task<IQueryable<BaseAssetQueryModel>> GetTables(Action<GetObjectOptions> options = null, CancellationToken ct = default);
        /// <summary>
        /// Procedures and parameters return the query directly, without a Task, unlike the other
        /// members.
        /// </summary>
        IQueryable<BaseAssetQueryModel> GetProcedures(Action<GetObjectOptions> options = null);
        Task<IQueryable<BaseAssetQueryModel>> GetReports(Action<GetObjectOptions> options = null, CancellationToken ct = default);
        /// <summary>
        /// Columns and parameters are element-level reads. They require a filter expression over
        /// the entity and use GetElementOptions rather than GetObjectOptions.
        /// </summary>
        Task<IQueryable<BaseAssetQueryModel>> GetColumns(Expression<Func<Columns, bool>> filter, Action<GetElementOptions> options = null);
        IQueryable<BaseAssetQueryModel> GeParameters(Expression<Func<EntityFrameworkModel.Models.Parameters, bool>> filter, Action<GetElementOptions> options = null);
    }
}
