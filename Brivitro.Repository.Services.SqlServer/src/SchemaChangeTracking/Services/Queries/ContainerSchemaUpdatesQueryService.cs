/*
 * Lists the schema updates that changed a container's tables, procedures or reports within the
 * given areas, newest first. Three injected query services each supply the update ids for one kind
 * of object. Those ids are combined into a single filter on SchemaUpdates, and the result is then
 * ordered and paged. The class is abstract, so only a derived service can be created from it.
 */
using Brivitro.Repository.EntityFrameworkModel.Context;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.Repository.Services.Extensions;
using Brivitro.Repository.Services.Features.SchemaChangeTracking.Interfaces.QueryServices.Changes.Containers;
using Brivitro.Repository.Services.Features.SchemaChangeTracking.Interfaces.QueryServices.Counts;
using Brivitro.Repository.Services.Parameters;
using Microsoft.EntityFrameworkCore;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace Brivitro.Repository.Services.SqlServer.Features.SchemaChangeTracking.Services.Queries
{
    public abstract class ContainerSchemaUpdatesQueryService : BaseSchemaUpdatesQueryService, IContainerSchemaUpdatesQueryService
    {
        /// <summary>
        /// Each of these three services supplies the update ids for one kind of container object:
        /// tables, procedures or reports.
        /// </summary>
        private readonly IContainerTableChangesQueryService containerTableChangesFilterService;
        private readonly IContainerProcedureChangesQueryService containerProcedureChangesFilterService;
        private readonly IContainerReportChangesQueryService containerReportChangesFilterService;

        public ContainerSchemaUpdatesQueryService(RepositoryDbContext repositoryContext,
            IContainerTableChangesQueryService containerTableChangesFilterService,
            IContainerProcedureChangesQueryService containerProcedureChangesFilterService,
            IContainerReportChangesQueryService containerReportChangesFilterService) : base(repositoryContext)
        {
            this.containerTableChangesFilterService = containerTableChangesFilterService;
            this.containerProcedureChangesFilterService = containerProcedureChangesFilterService;
            this.containerReportChangesFilterService = containerReportChangesFilterService;
        }

        /// <summary>
        /// An update is returned once even when it is in more than one of the three id sets,
        /// because the sets are tested with OR and are not joined.
        /// </summary>
        public async Task<IEnumerable<SchemaUpdates>> GetSchemaUpdatesById(int containerId, int[] areaIds, OffsetLimitParameters? parameters = null, CancellationToken ct = default)
        {
            // containerId and areaIds are passed unchanged to all three sources, so each source
            // filters on the same container and areas.
            var tableSchemaUpdateIds = containerTableChangesFilterService.GetTableSchemaUpdateIds(containerId, areaIds);
            var procedureSchemaUpdateIds = containerProcedureChangesFilterService.GetProcedureSchemaUpdateIds(containerId, areaIds);
            var reportSchemaUpdateIds = containerReportChangesFilterService.GetReportSchemaUpdateIds(containerId, areaIds);

            // AsNoTracking leaves the returned rows detached from the context, so changes made to
            // them are not saved through it.
            return await RepositoryContext.SchemaUpdates
                .AsNoTracking()
                .Where(x => tableSchemaUpdateIds.Contains(x.UpdateId)
                    || procedureSchemaUpdateIds.Contains(x.UpdateId)
                    || reportSchemaUpdateIds.Contains(x.UpdateId))
                .OrderByDescending(x => x.CreationDate)
                .LimitAndOffset(parameters)
                .ToListAsync(ct);
        }
    }
}
