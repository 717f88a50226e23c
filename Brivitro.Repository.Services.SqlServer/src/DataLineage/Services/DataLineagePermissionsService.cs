/*
 * Narrows lineage rows to those the current user may see: the tables, procedures and reports each
 * pass through FilterByDocumentationView, and a row is kept when any one of the three filtered
 * sets holds its object id together with its object type.
 */
using Brivitro.Persistence.Features.Permissions.Extensions;
using Brivitro.Repository.EntityFrameworkModel.Context;
using Brivitro.Repository.Services.Settings;
using Brivitro.Repository.Services.SqlServer.Features.DataLineage.Models;
using System.Linq;

namespace Brivitro.Repository.Services.SqlServer.Features.DataLineage.Services
{
    /// <summary>
    /// Permission filter of the lineage rows: a row stays when the current user may view the
    /// documentation of its table, procedure or report.
    /// </summary>
    public static class DataLineagePermissionsService
    {
        public static IQueryable<QueryModel> FilterByDocumentationView(IQueryable<QueryModel> query,
            RepositoryDbContext repositoryContext, ICurrentUserService currentUserService)
        {
            // The three filtered sets are built once here and only read inside the Where below.
            var tables = repositoryContext.Tables.FilterByDocumentationView(repositoryContext, currentUserService);
            var procedures = repositoryContext.Procedures.FilterByDocumentationView(repositoryContext, currentUserService);
            var reports = repositoryContext.Reports.FilterByDocumentationView(repositoryContext, currentUserService);

            // The object type is matched as well as the id, so an id that only a visible table
            // holds does not admit a procedure or report row that has the same number; a row that
            // none of the three sets matches is dropped.
            return query.Where(row => tables.Any(t => t.TableId == row.ObjectId && t.ObjectType == row.ObjectType)
                || procedures.Any(p => p.ProcedureId == row.ObjectId && p.ObjectType == row.ObjectType)
                || reports.Any(r => r.ReportId == row.ObjectId && r.ObjectType == row.ObjectType));
        }
    }
}
