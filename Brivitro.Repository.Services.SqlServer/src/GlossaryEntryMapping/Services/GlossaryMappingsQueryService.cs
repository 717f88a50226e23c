/*
 * Reads glossary mappings for objects or for elements, limited to what the current user may see.
 * Both list methods pass a filter to GetBaseGlossaryMappingsQuery, which loads the user's global
 * permissions, builds an untracked query and applies the visibility filter. They then project each
 * row to a mapping with a reduced term and apply OrderByTypes before materializing the list. The
 * base query is public and returned unexecuted, so other callers can add further operators before
 * it runs.
 */
using Brivitro.Persistence;
using Brivitro.Persistence.Features.Permissions.Extensions;
using Brivitro.Repository.EntityFrameworkModel.Context;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.Repository.Services.Features.GlossaryEntryMappings.Interfaces;
using Brivitro.Repository.Services.Settings;
using Brivitro.Repository.Services.SqlServer.Services;
using Microsoft.EntityFrameworkCore;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Threading;
using System.Threading.Tasks;
using Brivitro.Repository.Services.Features.GlossaryEntryMappings.Extensions;

namespace Brivitro.Repository.Services.SqlServer.Features.GlossaryEntryMapping.Services
{
    public class GlossaryMappingsQueryService : BaseService, IGlossaryMappingsQueryService
    {
        private readonly ICurrentUserService currentUserService;
        private readonly IUnitOfWork unitOfWork;

        public GlossaryMappingsQueryService(
            RepositoryDbContext repositoryDbContext,
            ICurrentUserService currentUserService,
            IUnitOfWork unitOfWork) : base(repositoryDbContext)
        {
            this.currentUserService = currentUserService;
            this.unitOfWork = unitOfWork;
        }

        public async Task<IEnumerable<GlossaryMappings>> GetObjectGlossaryMappingsAsync(
            IEnumerable<int> objectIds,
            string objectClass,
            CancellationToken ct = default)
        {
            // Selects object-level mappings only. ElementId == null keeps out element mappings of
            // the same objects, and an empty objectIds list yields no rows.
            var baseGlossaryMappingsQuery = await GetBaseGlossaryMappingsQuery(
                mapping => objectIds.Contains(mapping.ObjectId)
                && mapping.ObjectType.Equals(objectClass)
                    && mapping.ElementId == null,
                    ct);

            // The projection is applied before OrderByTypes, so ordering works on the projected
            // shape.
            var projectedGlossaryMappingsQuery = baseGlossaryMappingsQuery
                .Select(GetGlossaryMappingsProjection)
                .OrderByTypes();

            return await projectedGlossaryMappingsQuery.ToListAsync(ct);
        }

        public async Task<IEnumerable<GlossaryMappings>> GetElementGlossaryMappingsAsync(
            IEnumerable<int> elementIds,
            string objectClass,
            CancellationToken ct = default)
        {
            // Matches on ElementType, not ObjectType, so objectClass here is the element's class.
            // The HasValue guard keeps object-level rows out.
            var baseGlossaryMappingsQuery = await GetBaseGlossaryMappingsQuery(
                mapping => mapping.ElementId.HasValue
                && elementIds.Contains(mapping.ElementId.Value)
                && mapping.ElementType.Equals(objectClass),
                    ct);

            var projectedGlossaryMappingsQuery = baseGlossaryMappingsQuery
                .Select(GetGlossaryMappingsProjection)
                .OrderByTypes();

            return await projectedGlossaryMappingsQuery.ToListAsync(ct);
        }

        public async Task<IQueryable<GlossaryMappings>> GetBaseGlossaryMappingsQuery(
            Expression<Func<EntityFrameworkModel.Models.GlossaryMappings, bool>> filterExpression,
            CancellationToken ct = default
        )
        {
            // Permissions are fetched on every call, before the query is built, because the
            // visibility filter needs them. The mapping query itself stays deferred until the
            // caller enumerates it.
            var globalPermissions = await unitOfWork.GlobalPermissionsRepository.GetByCurrentUserAsync(ct);
            // AsNoTracking means the returned entities are not tracked, so edits to them are not
            // saved through this context.
            var query = RepositoryContext.GlossaryMappings.AsNoTracking();

            // A null filter lets every mapping through to the visibility filter.
            if (filterExpression != null)
            {
                query = query.Where(filterExpression);
            }

            return query.FilterByVisibility(RepositoryContext, currentUserService, globalPermissions);
        }

        /// <summary>
        /// Copies only the listed term fields, so any other term property stays at its default in
        /// the result.
        /// </summary>
        private Expression<Func<GlossaryMappings, GlossaryMappings>> GetGlossaryMappingsProjection =>
            mapping => new GlossaryMappings
            {
                MappingId = mapping.MappingId,
                TermId = mapping.TermId,
                ObjectType = mapping.ObjectType,
                ObjectId = mapping.ObjectId,
                ElementId = mapping.ElementId,
                ElementType = mapping.ElementType,
                Term = new GlossaryTerms
                {
                    TermId = mapping.Term.TermId,
                    DatabaseId = mapping.Term.DatabaseId,
                    TypeId = mapping.Term.TypeId,
                    Type = mapping.Term.Type,
                    Title = mapping.Term.Title,
                }
            };
    }
}
