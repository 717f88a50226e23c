/*
 * Declares asynchronous reads for reporting objects. One fetches a BaseDatabaseObject by id alone.
 * Three others return Reports data for a page, an overview or a description, each keyed by an id
 * plus an ObjectType.
 */
using System.Threading;
using System.Threading.Tasks;
using Brivitro.Repository.EntityFrameworkModel.Customization;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.Shared.Enums;

namespace Brivitro.Repository.Services.SqlServer.Features.ReportingObjects.Services.Queries
{
    public interface IReportsQueryService
    {
        /// <summary>
        /// Unlike the other three methods, this one takes no CancellationToken, so callers cannot
        /// cancel it.
        /// </summary>
        Task<BaseDatabaseObject> GetObjectById(int id);
        Task<Reports> GetPageData(int objectID, SharedObjectTypeEnum.ObjectType objectType, CancellationToken ct = default);
        Task<Reports> GetOverviewData(int reportId, SharedObjectTypeEnum.ObjectType objectType, CancellationToken ct = default);
        Task<Reports> GetDescription(int objectId, SharedObjectTypeEnum.ObjectType objectType, CancellationToken ct = default);
    }
}
