/*
 * Turns a flat list of container links into one composable query of tree rows. Build groups the
 * links by their type string and picks a source for each group: glossary terms, lookups, the
 * subclass's data source projection, or the tables, procedures and reports sets. It chains each
 * part onto one result with Concat, so the caller gets a single query to run. Subclasses decide
 * two things: whether collapsed folders are skipped, and how a data source row is shaped.
 */
using System;
using System.Linq.Expressions;
using Brivitro.Application.Features.Workflows.Interfaces.Queries;
using Brivitro.Persistence.Features.Lookups;
using Brivitro.Repository.EntityFrameworkModel.Context;
using Brivitro.Repository.EntityFrameworkModel.Customization;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.Repository.EntityFrameworkModel.Models.Query;
using Brivitro.Repository.EntityFrameworkModel.QueryMappings;
using Brivitro.Repository.Services.Features.Menus;
using Brivitro.Repository.Services.Features.Menus.Domains.Interfaces;
using Brivitro.Repository.Services.Features.Menus.Domains.Tools;
using Brivitro.Repository.Services.Tools;
using Brivitro.Shared.Enums;
using Microsoft.EntityFrameworkCore;

namespace Brivitro.Repository.Services.SqlServer.Features.Menus.Domains;
using Databases = Brivitro.Repository.EntityFrameworkModel.Models.Databases;

/// <summary>
/// Builds one query over every object linked to a domain or area: the linked data sources (shaped
/// by the subclass), database objects (tables and views, procedures and functions, reports),
/// lookups and glossary entries, each as a ContainerTreeQueryModel row. Object kinds whose folder
/// is collapsed are left out when the subclass lists expanded nodes only. Null when nothing is
/// linked.
/// </summary>
public abstract class BaseContainerItemsQueryBuilder : IBaseContainerItemsQueryBuilder
{
    /// <summary>
    /// These cached type strings are what the link groups are compared with. Any other type string
    /// is taken as a database object type and queried in the three object sets.
    /// </summary>
    private static readonly string databaseType = SharedObjectTypeEnum.TypeToString(SharedObjectTypeEnum.ObjectType.Database);
    private static readonly string lookupType = SharedObjectTypeEnum.TypeToString(SharedObjectTypeEnum.ObjectType.Lookup);
    private static readonly string termType = SharedObjectTypeEnum.TypeToString(SharedObjectTypeEnum.ObjectType.Term);

    protected readonly RepositoryDbContext repositoryContext;
    protected readonly ILookupQueryService lookupQueryService;
    protected readonly IGlossaryTermsQueryService glossaryTermsQueryService;

    protected BaseContainerItemsQueryBuilder(RepositoryDbContext repositoryContext, ILookupQueryService lookupQueryService,
        IGlossaryTermsQueryService glossaryTermsQueryService)
    {
        this.repositoryContext = repositoryContext;
        this.lookupQueryService = lookupQueryService;
        this.glossaryTermsQueryService = glossaryTermsQueryService;
    }

    /// <summary>
    /// When true, Build checks each folder against treeParameters and drops the collapsed ones.
    /// When false, treeParameters is never consulted.
    /// </summary>
    protected abstract bool FetchOnlyExpandedNodes { get; }

    /// <summary>
    /// Shapes the data source rows. Build asks for it once for each group whose links carry the
    /// database type.
    /// </summary>
    protected abstract Expression<Func<Databases, ContainerTreeQueryModel>> GetDataSourceProjection();

    public async Task<IQueryable<ContainerTreeQueryModel>> Build(IEnumerable<ContainerLink> links, ContainerTreeParameters treeParameters,
        CancellationToken ct = default)
    {
        // Stays null until the first part is added. So the result is null when there are no links,
        // or when every group is skipped. Each later part is appended with Concat.
        IQueryable<ContainerTreeQueryModel> result = null;
        void Add(IQueryable<ContainerTreeQueryModel> part) => result = result == null ? part : result.Concat(part);

        // Null links count as none, and links with no type are dropped. Grouping gives one pass
        // per type: links (TABLE,5), (TABLE,5) and (VIEW,9) give a TABLE group with ids [5] and a
        // VIEW group with ids [9].
        foreach (var group in (links ?? Enumerable.Empty<ContainerLink>()).Where(l => !string.IsNullOrEmpty(l.ObjectType)).GroupBy(l => l.ObjectType))
        {
            string type = group.Key;
            // Declared inside the loop, so each query lambda built in this pass captures its own
            // id list and type rather than the last pass's.
            List<int> ids = group.Select(l => l.ObjectId).Distinct().ToList();

            // Terms are handled before the general folder check because their folders are per
            // entry type, not one folder for the type string.
            if (type == termType)
            {
                // Entries are folded per entry type; each type folder is expanded on its own.
                var terms = await glossaryTermsQueryService.GetBaseTermsQuery(x => ids.Contains(x.TermId), ct);
                if (FetchOnlyExpandedNodes)
                {
                    // The expanded test is ordinary code that runs in memory, so every term type
                    // code is loaded first. The resulting list of expanded codes is then used in
                    // the query filter.
                    var typeCodes = await repositoryContext.GlossaryTermTypes.Select(x => x.Code).ToListAsync(ct);
                    var expanded = typeCodes.Where(code => ContainerItemNodeTools.IsFolderExpanded(code, treeParameters, true)).ToList();
                    terms = terms.Where(x => expanded.Contains(x.Type.Code));
                }
                // This part is added even when no type folder is expanded. In that case it yields
                // no rows, but the result is no longer null. Term rows carry OrdinalPosition 2,
                // against 0 for database objects and 1 for lookups, and are grouped by entry type
                // code.
                Add(terms.Select(x => new ContainerTreeQueryModel
                {
                    DatabaseId = x.DatabaseId,
                    ShowSchema = false,
                    ShowSchemaOverride = (bool?)null,
                    ObjectType = termType,
                    Status = Convert.ToString((string?)null),
                    Source = x.Source,
                    Subtype = x.Type.Code,
                    Name = x.Title,
                    Title = x.Title,
                    Schema = Convert.ToString((string?)null),
                    Id = x.TermId,
                    IconId = x.Type.IconId,
                    ListName = x.Type.ListName,
                    OrdinalPosition = 2,
                    GroupBy = x.Type.Code,
                    WorkflowStatusId = (int?)x.WorkflowStatusId,
                    DatabaseType = Convert.ToString((string?)null)
                }));
                // Skips the general folder check below, which would test the term type string
                // instead of the entry types.
                continue;
            }

            // Every type other than terms has a single folder, named by its type string.
            if (FetchOnlyExpandedNodes && !ContainerItemNodeTools.IsFolderExpanded(type, treeParameters))
            {
                continue;
            }

            if (type == databaseType)
            {
                // Data source rows come only from the subclass projection, so their columns are
                // the subclass's to fill.
                Add(repositoryContext.Databases.Where(x => ids.Contains(x.DatabaseId)).Select(GetDataSourceProjection()));
            }
            else if (type == lookupType)
            {
                // Lookup rows use the lookup type as both Subtype and GroupBy, so they fall into
                // one folder.
                var lookups = await lookupQueryService.GetBaseLookupsQuery(x => ids.Contains(x.LookupId), ct);
                Add(lookups.Select(x => new ContainerTreeQueryModel
                {
                    DatabaseId = x.DatabaseId,
                    ShowSchema = false,
                    ShowSchemaOverride = (bool?)null,
                    ObjectType = lookupType,
                    Status = Convert.ToString((string?)null),
                    Source = Convert.ToString((string?)null),
                    Subtype = lookupType,
                    Name = x.Name,
                    Title = x.Title,
                    Schema = Convert.ToString((string?)null),
                    Id = x.LookupId,
                    IconId = (int?)null,
                    ListName = Convert.ToString((string?)null),
                    OrdinalPosition = 1,
                    GroupBy = lookupType,
                    WorkflowStatusId = (int?)x.WorkflowStatusId,
                    DatabaseType = Convert.ToString((string?)null)
                }));
            }
            else
            {
                // The link type is the object's own type string (TABLE, VIEW, PROCEDURE, ...), stored
                // in the same column of tables, procedures and reports.
                Add(ObjectsQuery(repositoryContext.Tables.Where(x => x.ObjectType == type && ids.Contains(x.TableId)), x => x.TableId));
                // Each object type string is queried in all three sets. Sets that hold no object
                // of this type add parts that return no rows.
                Add(ObjectsQuery(repositoryContext.Procedures.Where(x => x.ObjectType == type && ids.Contains(x.ProcedureId)), x => x.ProcedureId));
                Add(ObjectsQuery(repositoryContext.Reports.Where(x => x.ObjectType == type && ids.Contains(x.ReportId)), x => x.ReportId));
            }
        }

        // The concatenated query has not been run yet.
        return result;
    }

    /// <summary>
    /// Projects any object set to tree rows while taking the key from the given selector. The three
    /// sets share BaseDatabaseObject but each has its own key column.
    /// </summary>
    private static IQueryable<ContainerTreeQueryModel> ObjectsQuery<T>(IQueryable<T> query, Expression<Func<T, int>> id)
        where T : BaseDatabaseObject
    {
        // Rebinds the id selector into the projection, so each table keeps its own key column.
        var row = id.Parameters[0];
        // Written with a second parameter for the key. That parameter is swapped out below, so
        // this lambda is never compiled or invoked.
        Expression<Func<T, int, ContainerTreeQueryModel>> shape = (x, objectId) => new ContainerTreeQueryModel
        {
            DatabaseId = x.DatabaseId,
            ShowSchema = x.Database.ShowSchema,
            ShowSchemaOverride = x.Database.ShowSchemaOverride,
            ObjectType = x.ObjectType,
            Status = x.Status,
            Source = x.Source,
            Subtype = x.Subtype,
            Name = x.Name,
            Title = x.Title,
            Schema = x.Schema,
            Id = objectId,
            IconId = (int?)null,
            ListName = Convert.ToString((string?)null),
            OrdinalPosition = 0,
            GroupBy = x.ObjectType,
            WorkflowStatusId = (int?)null,
            DatabaseType = x.Database.Type,
            DatabaseTitle = x.Database.Title
        };
        // The inner pass is given shape's row parameter and the selector's own parameter; the
        // outer pass is given the key parameter and the selector's body. For Tables, id is x =>
        // x.TableId, so the key's replacement is x.TableId.
        var body = new ReplaceVisitor(shape.Parameters[1], id.Body).Visit(new ReplaceVisitor(shape.Parameters[0], row).Visit(shape.Body));
        // The new lambda takes the selector's parameter as its only parameter, the one the rebuilt
        // body refers to.
        return query.Select(Expression.Lambda<Func<T, ContainerTreeQueryModel>>(body, row));
    }
}
