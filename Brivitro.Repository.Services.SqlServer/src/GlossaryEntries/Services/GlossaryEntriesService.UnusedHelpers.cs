/*
 * Private helpers of the glossary entries service that read glossary data through the shared
 * repository. They resolve the procedures and the lookups that are mapped to glossary terms, list
 * the terms mapped to one object in ordinal order, and fetch a single term by its entry id. They
 * also seed the glossary business rules project setting when it is absent, and build a raw SQL
 * union that returns an id, a parent id and a type code for each requested id. Most of the helpers
 * compose repository queries and then materialize them with ToList or ToListAsync.
 */
using Brivitro.Application.Common.Tools;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.Repository.Services.Exceptions;
using Brivitro.Repository.Services.Features.Comments.Services;
using Brivitro.Repository.Services.Features.CustomFields.DTO;
using Brivitro.Repository.Services.Features.CustomFields.Services;
using Brivitro.Repository.Services.Features.DatabaseObjects.Columns.DTO;
using Brivitro.Repository.Services.Features.DatabaseObjects.Columns.Services;
using Brivitro.Repository.Services.Features.DatabaseObjects.Procedures.Builders;
using Brivitro.Repository.Services.Features.DatabaseObjects.Procedures.DTO;
using Brivitro.Repository.Services.Features.DatabaseObjects.Procedures.Interfaces;
using Brivitro.Repository.Services.Features.GlossaryEntries.DTO;
using Brivitro.Repository.Services.Features.GlossaryEntries.Interfaces;
using Brivitro.Repository.Services.Features.Lookups.DTO;
using Brivitro.Repository.Services.JoinDefinitions.Base;
using Brivitro.Repository.Services.Features.Users.DTO;
using Brivitro.Repository.Services.Database.ConnectionProvider;
using Brivitro.Repository.Services.Exceptions.PermissionException;
using Brivitro.Shared.Extensions;
using Brivitro.Persistence.Common.Enums;
using Brivitro.Application.Extensions.UserContext.Constants;
using Brivitro.Application.Features.Permissions.Tools;
using Microsoft.EntityFrameworkCore;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.Data.SqlClient;
using System.Text;
using Brivitro.CommonModels.Models.DatabaseObjects;
using Brivitro.Application.DatabaseObjects.Extensions;
using Brivitro.Repository.Services.Features.DatabaseObjects.Interfaces;
using Brivitro.CommonModels.Enums;
using Brivitro.Repository.Services.Helpers;
using Brivitro.Repository.Services.Constants;
using Brivitro.Repository.Services.Features.TreeManagement.DTO;
using Brivitro.Repository.Services.Features.CustomFields.Constants;
using MediatR;
using Brivitro.Application.Features.Comments.Requests;
using Brivitro.Repository.Services.Models;
using Brivitro.Repository.Services.Extensions;

namespace Brivitro.Repository.Services.SqlServer.Features.GlossaryEntries.Services
{
    using Lookups = Brivitro.Repository.EntityFrameworkModel.Models.Lookups;
    public partial class GlossaryEntriesService : BaseGlossaryEntriesService, IGlossaryEntriesService
    {
        /// <summary>
        /// Finds the terms mapped to object id, then every mapping of those terms, and returns one
        /// DTO for each non-deleted procedure among the mapped objects. Paging applies only when
        /// pageNumber is set, and limitPerPage defaults to 25, so page 3 with no limit skips 50
        /// rows and takes 25.
        /// </summary>
        private async Task<IList<LinkedDataAssetDTO>> GetLinkedDataAssetsOnlyAsync(int id, int? userId, int? limitPerPage, int? pageNumber, CancellationToken ct = default)
        {
            // Only the term ids are projected, so the next filter can use them as an IN list.
            var termsIdQueryable = (await repository.SelectAsync<GlossaryTerms>(x => x.GlossaryMappings.Any(y => y.ObjectId == id), ct)).Select(x => x.GlossaryEntryId);
            IEnumerable<GlossaryMappings> objectsQueryable = repository.Select<GlossaryMappings>(x => x.GlossaryEntryId.In(termsIdQueryable));

            // The ids cover mapped objects of any type, and the procedure filter below keeps only
            // ids that match a ProcedureId.
            List<int> ids = objectsQueryable.Select(x => x.ObjectId).ToList();

            var join = new[] { ProceduresFunctionsJoinsEnum.ProceduresFunctionsJoins.Database };

            var query = repository.Select<Procedures>(x => x.ProcedureId.In(ids))
                                                                        .IsNotDeleted(userId);



            if (pageNumber != null)
            {
                query = query
                    .Skip(((pageNumber ?? 1) - 1) * (limitPerPage ?? 25))
                    .Take(limitPerPage ?? 25);
            }



            // Mapping fields come from the first mapping whose ObjectId equals the procedure id,
            // so a procedure mapped by several terms gets only that first mapping's id,
            // description and class.
            List<LinkedDataAssetDTO> data = await query
                .Select(x => new LinkedDataAssetDTO()
                {
                    Id = objectsQueryable.First(y => x.ProcedureId == y.ObjectId).MappingId,
                    Comment = GetPlainDescription(objectsQueryable.First(y => x.ProcedureId == y.ObjectId).Description),
                    LinkedDataAssetClass = ClassService.GetClass(objectsQueryable.First(y => x.ProcedureId == y.ObjectId).ObjectType),
                    LinkedDatabaseObject = new ProcedureFunctionDTOBuilder().Build(x, ShowSchemaService.GetShowSchema(x.Database.ShowSchema, x.Database.ShowSchemaOverride), default(IEnumerable<CustomFields>), join, false),
                    LinkedColumn = default(ColumnDTO),
                    DisplayName = default(string)
                })
                .ToListAsync(ct);

            // DisplayName is copied after materialization, from the DTO that the builder produced
            // for the procedure.
            data.ForEach(x => x.DisplayName = x.LinkedDatabaseObject.DisplayName);

            return data;
        }

        /// <summary>
        /// Returns one LookupDTO for each pairing of a lookup with the given key and a mapping of a
        /// listed term, and each DTO carries that mapping's description as its comment; a lookup
        /// mapped by two terms yields two DTOs.
        /// </summary>
        private async Task<IEnumerable<LookupDTO>> GetLookupsTypesAsync(string lookupTypeKey, IEnumerable<int> termIds, CancellationToken ct = default)
        {
            var query = repository.Select<Lookups>(l => l.Key == lookupTypeKey);

            // GroupJoin followed by SelectMany with DefaultIfEmpty forms a left join, and the null
            // filter then drops mappings that have no matching lookup, so the rows equal an inner
            // join on ObjectId = ObjectID.
            var lookupQuery = repository.Select<GlossaryMappings>(x => x.GlossaryEntryId.In(termIds))
                        .GroupJoin(query, m => m.ObjectId, x => x.ObjectID, (m, x) => new { Description = m.Description, LookupGroup = x })
                        .SelectMany(xm => xm.LookupGroup.DefaultIfEmpty(), (m, x) => new { Lookups = x, Description = m.Description })
                        .Where(x => x.Lookups != null)
                        .GroupBy(x => x.Lookups.LookupId);

            // Data sources are loaded once and handed to every builder, so each lookup is joined
            // to its database in memory.
            var dataSources = await repository
                .GetDataSourcesSqlQuery()
                .ToListAsync(ct);

            var lookups = lookupQuery.ToList();

            // Grouping by LookupId and then flattening with SelectMany keeps every pair, so the
            // grouping affects only the order of the results, not their count.
            return lookups
                .Select(x => x
                    .Select(lookupAndMappingDescription =>
                        new Brivitro.Repository.Services.Features.Lookups.Builders.LookupDTOBuilder(lookupAndMappingDescription.Lookups)
                            .JoinDatabase(dataSources)
                            .JoinEntryMappingComment(lookupAndMappingDescription.Description)
                            .Build()
                        ).ToList()
                    )
                .SelectMany(x => x)
                .ToList();
        }

        /// <summary>
        /// Returns the terms mapped to the object, sorted by term Ordinal in ascending order; an
        /// object with no mappings gives an empty list.
        /// </summary>
        private async Task<IEnumerable<GlossaryTerms>> GetObjectTerms(int objectId, CancellationToken ct = default)
        {
            return await repository.SelectAsync<GlossaryMappings>(orderByKeySelector: x => x.GlossaryTerms.Ordinal,
                                                                  direction: OrderByDirection.Ascending,
                                                                  whereClause: x => x.ObjectId == objectId, ct: ct)
                .ContinueWith(x => x.Result.Select(x => x.GlossaryTerms).ToList());
        }

        /// <summary>
        /// Only GlossaryTerms is queried, filtered by entry id, and FirstAsync throws
        /// InvalidOperationException when no term has that id.
        /// </summary>
        private async Task<GlossaryTerms> GetTermIncludingParentFoldersByIdAsync(int entryId, CancellationToken ct = default)
        {
            var whereClause = await repository.SelectAsync<GlossaryTerms>(y => y.GlossaryEntryId == entryId, ct);
            return await whereClause
                .FirstAsync(ct);
        }

        private async Task InitializeGlossaryBusinessRulesSetting(CancellationToken ct = default)
        {
            // The setting is seeded only when no ProjectSettings row with this name exists, so
            // repeated calls do not run the batch initialization again.
            var repositoryExecuted = await repository.GetAnyRecordAsync<ProjectSettings>(x => x.Name == ProjectSettingsNames.GLOSSARY_BUSINESS_RULES, ct);
            if (!repositoryExecuted)
            {
                await repository.InitializeGlossaryBusinessRulesSettingInBatch(ct);
            }
        }

        /// <summary>
        /// Composes a raw SQL union over extended properties, columns, tables and procedures that
        /// yields id, pid and type for each id found in any of them.
        /// </summary>
        private IQueryable<IndexedDatabaseObjectDTO> GetPathsFromIdsQuery(IEnumerable<int> ids)
        {
               string idsConcatenated = "";

            // Each id goes through SqlDomainLogic.GetGuid, and the results are joined with commas
            // into the IN list used by every branch of the union.
            idsConcatenated = string.Join(", ", ids.Select(x => SqlDomainLogic.GetGuid(x.ToString(), new DatabaseType[] { DatabaseType.Base })));
            var builder = new StringBuilder();
            builder.Append("id, pid, type");

            // The parent ids of columns, tables and procedures are cast to nvarchar(40) so that
            // every branch yields the same pid type as the first branch, whose pid is a string
            // literal. Procedures whose type is neither 'P' nor 'FN' get a null type.
            string query =
$@"SELECT {builder} FROM (SELECT
        ee.EXTENSION_PROPERTY_ID as id,
		'{SqlDomainLogic.GetGuid("", new DatabaseType[] { DatabaseType.Base })}' as pid,
		137 as type
        FROM [master].dbo.EXTENDED_PROPERTIES ee WHERE ee.EXTENSION_PROPERTY_ID in ({idsConcatenated})
union
    select
        c.COLUMN_ID as id,
		CAST(c.TABLE_ID as nvarchar(40)) as pid,
		4 as type
        from repo.COLUMNS c where c.COLUMN_ID in ({idsConcatenated})
union
    SELECT r.TABLE_ID as id, 
	CAST(r.DATABASE_ID as nvarchar(40)) as pid,
	1 as type
    FROM repo.TABLES r WHERE r.TABLE_ID in ({idsConcatenated})
union
    SELECT p.PROCEDURE_ID as id, 
	CAST(p.DATABASE_ID as nvarchar(40)) as pid,
	case p.type when 'P' then 2 when 'FN' THEN 3 END as type
    FROM repo.PROCEDURES p WHERE p.PROCEDURE_ID in ({idsConcatenated})) as idPaths"
;
            return repository.GetFromSqlQuery<IndexedDatabaseObjectDTO>(query);
        }
    }
}
