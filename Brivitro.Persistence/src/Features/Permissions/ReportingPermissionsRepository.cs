/*
 * Reports whether a reporting item, or any of its children, passes the documentation-visibility
 * filter. `IDataSourceQueryProvider` builds a reporting query already restricted by child
 * visibility. This class adds only a match on the id and runs it with `AnyAsync`.
 */
using Brivitro.Persistence.Features.Permissions.Interfaces;
using System.Threading.Tasks;
using System.Threading;
using Brivitro.Persistence.Features.DataSources;
using Microsoft.EntityFrameworkCore;
using Brivitro.Repository.EntityFrameworkModel.Models;

namespace Brivitro.Persistence.Features.Permissions
{
    internal class ReportingPermissionsRepository : IReportingPermissionsRepository, IAssetViewPermissionsRepository
    {
        private readonly IDataSourceQueryProvider dataSourceQueryProvider;

        public ReportingPermissionsRepository(IDataSourceQueryProvider dataSourceQueryProvider)
        {
            this.dataSourceQueryProvider = dataSourceQueryProvider;
        }

        public async Task<bool> HasItselfOrAnyChildrenDocumentationViewAsync(int reportingId, CancellationToken cancellationToken = default)
        {
            // The reporting id is compared with `DatabaseId`. The provider builds the query
            // asynchronously, so there are two awaits: one to obtain the query and one to run it.
            var query = await dataSourceQueryProvider.GetBaseReportingQueryWithAnyChildVisibilityFilterAsync(
                database => database.DatabaseId == reportingId,
                cancellationToken);

            return await query.AnyAsync(cancellationToken);
        }
    }
}
