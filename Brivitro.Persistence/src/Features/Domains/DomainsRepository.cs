/*
 * Reads and writes domain records through an Entity Framework context, mapping rows to response
 * models with AutoMapper projections so only the mapped columns are queried. Single-domain reads
 * are handed to the domains query provider, while list reads run Sieve filtering, sorting and
 * paging on the query before it executes. Objects linked to a domain are found by matching
 * DomainLinks rows on domain id, object id and object type. Five queries, one per object kind, are
 * unioned into one LinkedObjectResponse query. Writes either change custom-field properties on a
 * tracked entity and save, or delete rows straight in the database.
 */
using AutoMapper;
using AutoMapper.QueryableExtensions;
using Brivitro.Persistence.Features.Base;
using Brivitro.Persistence.Features.Domains.Interfaces;
using Brivitro.Persistence.Sieve;
using Brivitro.Public.Models.Public.v1.Features.Areas;
using Brivitro.Public.Models.Public.v1.Features.Domains;
using Brivitro.Public.Models.Public.v1.Features.LinkedObjects;
using Brivitro.Repository.EntityFrameworkModel.Context;
using Brivitro.Repository.EntityFrameworkModel.Customization;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.Shared.Tools.Extensions;
using Brivitro.Shared.Enums;
using Brivitro.UserContext.Features.RepositoryConnection;
using Microsoft.EntityFrameworkCore;
using Sieve.Services;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Brivitro.CommonModels.Models.Features.Domains;
using Brivitro.Public.Models.Public.v1.Features.CustomFields;

namespace Brivitro.Persistence.Features.Domains
{
    internal class DomainsRepository : Repository<Repository.EntityFrameworkModel.Models.Domains>, IDomainsRepository
    {
        private readonly CustomRepositoryContext _context;
        private readonly IMapper _mapper;
        private readonly ISieveProcessor _sieveProcessor;
        private readonly IDomainsQueryProvider _domainsQueryProvider;

        /// <summary>
        /// String forms of the database and glossary object types, computed once in the
        /// constructor. Both database-link queries use them, so a link to a database matches
        /// whether its ObjectType holds either string.
        /// </summary>
        private readonly string databaseType;
        private readonly string glossaryType;

        public DomainsRepository(CustomRepositoryContext context, IMapper mapper, ISieveProcessor sieveProcessor, IDomainsQueryProvider domainsQueryProvider)
            : base(context)
        {
            this._context = context;
            this._mapper = mapper;
            this._sieveProcessor = sieveProcessor;
            this._domainsQueryProvider = domainsQueryProvider;
            databaseType = SharedObjectTypeEnum.TypeToString(SharedObjectTypeEnum.ObjectType.Database);
            glossaryType = SharedObjectTypeEnum.TypeToString(SharedObjectTypeEnum.ObjectType.Glossary);
        }

        /// <summary>
        /// Skips the permission filtering that ProjectToFirstOrDefaultAsync goes through. Returns
        /// default(TResult) when no domain has the id.
        /// </summary>
        public Task<TResult> ProjectToFirstOrDefaultWithoutPermissionsAsync<TResult>(int domainId, CancellationToken cancellationToken = new())
        {
            return _domainsQueryProvider
                .GetBaseQueryWithoutPermissions<TResult>(domain => domain.DomainId == domainId)
                .FirstOrDefaultAsync(cancellationToken);
        }

        public async Task<TResult> ProjectToFirstOrDefaultAsync<TResult>(int domainId, CancellationToken cancellationToken = new())
        {
            // The provider builds the filtered, projected query asynchronously, and the row is
            // fetched only by the FirstOrDefaultAsync that follows. The result is default(TResult)
            // when nothing matches.
            IQueryable<TResult> query = await _domainsQueryProvider.GetProjectedBaseQueryAsync<TResult>(
                domain => domain.DomainId == domainId,
                cancellationToken
            );
            return await query.FirstOrDefaultAsync(cancellationToken);
        }

        public async Task<IEnumerable<SimpleDomainResponse>> GetSimpleListAsync(DomainQueryParameters queryParameters, CancellationToken cancellationToken = new CancellationToken())
        {
            // Sieve is applied to the Domains entity set before projection, so filter and sort
            // names in the parameters refer to entity properties rather than SimpleDomainResponse
            // members.
            return await _sieveProcessor.Apply(queryParameters, _context.Domains)
                .ProjectTo<SimpleDomainResponse>(_mapper.ConfigurationProvider)
                .ToListAsync(cancellationToken);
        }

        public async Task<IEnumerable<SimpleAreaResponse>> GetSimpleAreaListAsync(int domainId, CancellationToken cancellationToken = new CancellationToken())
        {
            // Gives an empty list both when the domain has no areas and when the id does not
            // exist.
            return await _context.Areas
                .Where(area => area.DomainId == domainId)
                .ProjectTo<SimpleAreaResponse>(_mapper.ConfigurationProvider)
                .ToListAsync(cancellationToken);
        }

        public async Task<IEnumerable<LinkedObjectResponse>> GetLinkedObjectsByIdAsync(int domainId, LinkedObjectsQueryParameters queryParameters, CancellationToken cancellationToken = new CancellationToken())
        {
            // Each part is projected to LinkedObjectResponse, which lets the five queries be
            // combined with Union. Union also drops duplicate rows. Sieve runs after the union, so
            // sorting and paging span all kinds together. For example, with 3 linked tables, 2
            // linked terms and a page size of 4, the first page holds 4 of those 5 rows in one
            // sort order.
            var queryable = GetLinkedTables(domainId)
                .Union(GetLinkedProcedures(domainId))
                .Union(GetLinkedReports(domainId))
                .Union(GetLinkedDatabases(domainId))
                .Union(GetLinkedTerms(domainId));

            return await _sieveProcessor.Apply(queryParameters, queryable).ToListAsync(cancellationToken);
        }

        public void Attach(Repository.EntityFrameworkModel.Models.Domains domain)
        {
            // Only starts tracking the entity as unchanged and makes no database call. Properties
            // changed on it afterwards are written by the next SaveChangesAsync.
            _context.Domains.Attach(domain);
        }

        public async Task<bool> ExistsAsync(int domainId, CancellationToken cancellationToken = default)
        {
            return await _context.Domains.AnyAsync(domain => domain.DomainId == domainId, cancellationToken);
        }

        public async Task<CustomFieldCollection> GetCustomFieldsAsync(int domainId, CancellationToken cancellationToken = default)
        {
            // The query tracks the loaded entity, and its Fields value is turned into a collection
            // by CustomFieldCollection.From.
            Repository.EntityFrameworkModel.Models.Domains? domain = await _context.Domains.FirstOrDefaultAsync(domain => domain.DomainId == domainId, cancellationToken);

            return CustomFieldCollection.From(domain.Fields);
        }

        public async Task PutCustomFieldsAsync(int domainId, IReadOnlyList<CustomFieldInfo> customFieldInfos, CancellationToken cancellationToken = default)
        {
            var domain = await _context.Domains.FirstOrDefaultAsync(domain => domain.DomainId == domainId, cancellationToken);

            // Each field name is matched to an entity property by reflection after its first
            // letter is upper-cased, so "status" sets the Status property. The value is trimmed,
            // and a null value stays null.
            foreach (var customField in customFieldInfos)
            {
                typeof(Repository.EntityFrameworkModel.Models.Domains).GetProperty(customField.Name.FirstLetterToUpper()).SetValue(domain, customField.Value?.Trim());
            }

            // One save writes every changed property, because the entity loaded above is tracked
            // by the context.
            await _context.SaveChangesAsync(cancellationToken);
        }

        public async Task<IEnumerable<Repository.EntityFrameworkModel.Models.Domains>> GetByWorkflowStatusIdsAndType(List<int> workflowStatusIds, DomainType.DomainTypeEnum domainType, CancellationToken cancellationToken = default)
        {
            // Both conditions must hold. The type is compared through its string form, and an
            // empty id list matches no rows.
            return await _context.Domains
                .Where(domain => workflowStatusIds.Contains(domain.WorkflowStatusId))
                .Where(domain => domain.Type == DomainType.TypeToString(domainType))
                .ToListAsync(cancellationToken);
        }

        public async Task BulkDeleteDomains(IEnumerable<int> domainIds, CancellationToken cancellationToken)
        {
            // ExecuteDeleteAsync sends a single DELETE to the database without going through the
            // change tracker. No SaveChangesAsync is needed, and entities the context already
            // tracks are not updated. An empty id collection deletes nothing.
            await _context.Domains.Where(domain => domainIds.Contains(domain.DomainId)).ExecuteDeleteAsync(cancellationToken);
        }

        public async Task<IList<int>> GetNestedAreaIdsAsync(int domainId, CancellationToken cancellationToken = default)
        {
            // Returns only the area ids for the domain, not the area rows.
            return await _context.Areas.Where(area=> area.DomainId == domainId).Select(area => area.AreaId).ToListAsync(cancellationToken);
        }

        public async Task<IList<string?>> GetLinkedDatabasesTypes(int domainId, CancellationToken cancellationToken = default)
        {

            // Collects database type strings by two routes: the database of each linked table, and
            // each directly linked database. Union and Distinct make every type appear once. For
            // example, two linked tables in databases of one type plus a linked database of that
            // same type yield a single entry.
            return await _context.Tables
                .Where(table =>
                    _context.DomainLinks
                        .Any(link =>
                            link.DomainId == domainId &&
                            link.ObjectId == table.TableId &&
                            link.ObjectType == table.ObjectType))
                .Select(table => table.Database.Type)
                .Union(_context.Databases
                    .Where(database =>
                        _context.DomainLinks
                            .Any(link =>
                                link.DomainId == domainId &&
                                link.ObjectId == database.DatabaseId &&
                                (link.ObjectType == databaseType || link.ObjectType == glossaryType)))
                    .Select(database => database.Type))
                .Distinct()
                .ToListAsync(cancellationToken);
        }

        /// <summary>
        /// A table matches only when the link's ObjectType equals the table row's own ObjectType
        /// column, as well as its id.
        /// </summary>
        private IQueryable<LinkedObjectResponse> GetLinkedTables(int domainId)
        {
            return _context.Tables
                .Where(table =>
                    _context.DomainLinks
                        .Any(link =>
                            link.DomainId == domainId &&
                            link.ObjectId == table.TableId &&
                            link.ObjectType == table.ObjectType))
                .ProjectTo<LinkedObjectResponse>(_mapper.ConfigurationProvider);
        }

        /// <summary>
        /// Terms have no per-row type to compare, so the link must carry the fixed term type from
        /// LinkerObjectTypeHelpers.
        /// </summary>
        private IQueryable<LinkedObjectResponse> GetLinkedTerms(int domainId)
        {
            return _context.GlossaryTerms
                .Where(term =>
                    _context.DomainLinks
                        .Any(link =>
                            link.DomainId == domainId &&
                            link.ObjectId == term.TermId &&
                            link.ObjectType == LinkerObjectTypeHelpers.Term))
                .ProjectTo<LinkedObjectResponse>(_mapper.ConfigurationProvider);
        }

        /// <summary>
        /// A database matches when the link's ObjectType is either the database or the glossary
        /// type string.
        /// </summary>
        private IQueryable<LinkedObjectResponse> GetLinkedDatabases(int domainId)
        {
            return _context.Databases
                .Where(database =>
                    _context.DomainLinks
                        .Any(link =>
                            link.DomainId == domainId &&
                            link.ObjectId == database.DatabaseId &&
                            (link.ObjectType == databaseType || link.ObjectType == glossaryType)))
                .ProjectTo<LinkedObjectResponse>(_mapper.ConfigurationProvider);
        }

        /// <summary>
        /// Reports match on id and on the report row's own ObjectType, as tables do.
        /// </summary>
        private IQueryable<LinkedObjectResponse> GetLinkedReports(int domainId)
        {
            return _context.Reports
                .Where(report =>
                    _context.DomainLinks
                        .Any(link =>
                            link.DomainId == domainId &&
                            link.ObjectId == report.ReportId &&
                            link.ObjectType == report.ObjectType))
                .ProjectTo<LinkedObjectResponse>(_mapper.ConfigurationProvider);
        }

        /// <summary>
        /// Procedures match on id and on the procedure row's own ObjectType, as tables do.
        /// </summary>
        private IQueryable<LinkedObjectResponse> GetLinkedProcedures(int domainId)
        {
            return _context.Procedures
                .Where(procedure =>
                    _context.DomainLinks
                        .Any(link =>
                            link.DomainId == domainId &&
                            link.ObjectId == procedure.ProcedureId &&
                            link.ObjectType == procedure.ObjectType))
                .ProjectTo<LinkedObjectResponse>(_mapper.ConfigurationProvider);
        }
    }
}
