/*
 * Reads the glossary terms linked to one repository object and returns them as glossary entry DTOs
 * with badge definitions attached. GetObjectsAsync pages through the terms mapped to the object as
 * a whole. GetHierarchyByParentIdAsync combines terms mapped to the object itself with terms
 * mapped to its columns. Both start from the mapping query given by the injected mappings query
 * service, fetch badges in one batch keyed by term id and the term type string, and then look each
 * entry's badges up by that same pair. Mappings with no ElementId belong to the object itself,
 * while mappings with an ElementId point at one of its columns.
 */
#nullable enable
using Brivitro.Application.Common.Tools;
using Brivitro.Application.Features.Badges.Services;
using Brivitro.Persistence.Common.Extensions;
using Brivitro.Persistence.Common.Models;
using Brivitro.Persistence.Features.Badges.Models;
using Brivitro.Persistence.Features.CustomFields.Models;
using Brivitro.Repository.EntityFrameworkModel.Context;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.Repository.EntityFrameworkModel.QueryMappings.Portal;
using Brivitro.Repository.Services.Extensions;
using Brivitro.Repository.Services.Features.GlossaryEntries;
using Brivitro.Repository.Services.Features.GlossaryEntries.Builders;
using Brivitro.Repository.Services.Features.GlossaryEntries.DTO;
using Brivitro.Repository.Services.Features.GlossaryEntries.Interfaces;
using Brivitro.Repository.Services.Features.GlossaryEntryMappings.Extensions;
using Brivitro.Repository.Services.Features.GlossaryEntryMappings.Interfaces;
using Brivitro.Repository.Services.Features.GlossaryTermType.DTO;
using Brivitro.Repository.Services.Parameters;
using Brivitro.Shared.Enums;
using Microsoft.EntityFrameworkCore;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace Brivitro.Repository.Services.SqlServer.Features.GlossaryEntries.Services.Links;

/// <summary>
/// RepositoryContext, which the join methods below use, is inherited from the base service, while
/// the mappings query service is used straight from the constructor parameter.
/// </summary>
public class LinkedGlossaryEntriesService(RepositoryDbContext repositoryContext, IGlossaryMappingsQueryService glossaryMappingsQueryService,
	IBadgeLinksQueryService badgeLinksQueryService)
	: BaseGlossaryEntriesService(repositoryContext, glossaryMappingsQueryService), ILinkedGlossaryEntriesService
{
	/// <summary>
	/// Shared by both public methods to load badge definitions for the terms they return.
	/// </summary>
	private readonly IBadgeLinksQueryService badgeLinksQueryService = badgeLinksQueryService;
	/// <summary>
	/// Only mappings without an ElementId count here, so terms linked only to a column of the
	/// object are left out. Sorting and LimitAndOffset are part of the query, so paging runs in the
	/// database on an ordered set and pages stay stable.
	/// </summary>
	public async Task<CollectionDTO<GlossaryEntryDTO>> GetObjectsAsync(int objectId, OffsetLimitFilterParameters<GlossaryEntryFiltersEnum.GlossaryEntryFilters> parameters, string linkedObjectClass, CancellationToken cancellationToken = default)
	{
		List<GlossaryTerms> terms = await (await glossaryMappingsQueryService.GetBaseGlossaryMappingsQuery(mapping => mapping.ObjectId == objectId &&
			mapping.ObjectType.Equals(linkedObjectClass) && !mapping.ElementId.HasValue, cancellationToken))
			.OrderByTypes(true)
			.Select(x => new GlossaryTerms
			{
				TermId = x.TermId,
				DatabaseId = x.Term.DatabaseId,
				TypeId = x.Term.TypeId,
				Type = x.Term.Type,
				Title = x.Term.Title,
			})
			.LimitAndOffset(parameters)
			.ToListAsync(cancellationToken);
		// Badges are keyed by term id together with this type string, so the fetch and the lookup
		// below must use the same string.
		string termType = SharedObjectTypeEnum.TypeToString(SharedObjectTypeEnum.ObjectType.Term);
		var badges = await badgeLinksQueryService.GetBadgeDefinitionsFiltered(terms.Select(term => new ObjectIdWithType(term.TermId, termType)), cancellationToken);
		// One builder per term; SetBaseData copies the projected term fields and
		// SetBadgeDefinitions adds the badges found for that term's id and type.
		return new CollectionDTO<GlossaryEntryDTO>(terms.Select(term => (new GlossaryEntryDTOBuilder())
			.SetBaseData(term)
			.SetBadgeDefinitions(badges.GetValueOrEmptyList(term.TermId, termType))
			.Build()
		));
	}

	/// <summary>
	/// The enum is turned into its string form because the mapping's ObjectType column is compared
	/// as a string.
	/// </summary>
	public async Task<CollectionDTO<GlossaryEntryDTO>> GetHierarchyByParentIdAsync(int objectId, SharedObjectTypeEnum.ObjectType objectType,
		CancellationToken cancellationToken = default)
	{
		string columnType = SharedObjectTypeEnum.TypeToString(SharedObjectTypeEnum.ObjectType.Column);
		string termType = SharedObjectTypeEnum.TypeToString(SharedObjectTypeEnum.ObjectType.Term);
		string objectTypeString = SharedObjectTypeEnum.TypeToString(objectType);
		// Object-level entries are loaded first, so after Union they come before the column-level
		// entries; Union keeps the order of first appearance and drops entries that the DTO's
		// equality treats as duplicates.
		List<GlossaryEntryDTO> glossaryEntryObjectHierarchy = await GetGlossaryEntryObjectHierarchy(objectId, objectTypeString, cancellationToken);
		List<GlossaryEntryDTO> glossaryEntrySubobjectsHierarchy = await GetGlossaryEntrySubobjectsHierarchy(objectId, objectTypeString, columnType, cancellationToken);
		List<GlossaryEntryDTO> entries = glossaryEntryObjectHierarchy
			.Union(glossaryEntrySubobjectsHierarchy)
			.ToList();

		// Badges are fetched once, after the merge, so a single query covers both lists; each
		// entry is then changed in place.
		var badges = await badgeLinksQueryService.GetBadgeDefinitionsFiltered(entries.Select(term => new ObjectIdWithType(term.Id, termType)), cancellationToken);
		entries.ForEach(entry => entry.BadgeDefinitions = new BadgeDefinitionsContainer(badges.GetValueOrEmptyList(entry.Id, termType)));

		return new CollectionDTO<GlossaryEntryDTO>(entries);
	}

	/// <summary>
	/// Selects mappings that carry an ElementId and inner-joins them to Columns on ElementId, so a
	/// mapping whose column row is missing yields no entry. Every result gets UnlinkDisabled set.
	/// The database class comes from the column's report database when that class is non-empty, and
	/// otherwise from its table's database; for example, a table column whose report database class
	/// is empty takes the table database class.
	/// </summary>
	private async Task<List<GlossaryEntryDTO>> GetGlossaryEntrySubobjectsHierarchy(int objectId, string objectTypeString, string columnType, CancellationToken ct)
	{
		var glossaryMappingsQuery = await glossaryMappingsQueryService.GetBaseGlossaryMappingsQuery(mapping => mapping.ObjectId == objectId &&
			mapping.ObjectType.Equals(objectTypeString) && mapping.ElementId.HasValue, ct);
		return await glossaryMappingsQuery
			.Include(g => g.Term.Type)
			.Join(RepositoryContext.Columns,
				glossaryMapping => glossaryMapping.ElementId,
				column => column.ColumnId,
				(glossaryMapping, column) => new { glossaryMapping, column })
			.OrderBy(c => c.glossaryMapping.Term.Title)
			.Select(result => new GlossaryEntryDTO
			{
				Id = result.glossaryMapping.Term.TermId,
				DisplayName = result.glossaryMapping.Term.Title,
				Type = new GlossaryTermTypeDTO
				{
					IconId = result.glossaryMapping.Term.Type.IconId
				},
				GlossaryEntryLinkedTo = new GlossaryEntryLinkedTo(result.column.ColumnId, result.column.Name,
					result.column.Title, TypeService.GetType(columnType, result.column.ItemType, null)!, ClassService.GetClass(columnType)!,
					ClassService.GetClass(string.IsNullOrEmpty(result.column.Report.Database.Class) ? result.column.Table.Database.Class! : result.column.Report.Database.Class!)!),
				UnlinkDisabled = true
			})
			.ToListAsync(ct);
	}

	/// <summary>
	/// The type string is parsed back to the enum so it can be routed to the table or report join.
	/// An unparseable string, or a type in neither set, gives an empty list. The table set is
	/// checked first, so a type found in both sets takes the table path.
	/// </summary>
	private async Task<List<GlossaryEntryDTO>> GetGlossaryEntryObjectHierarchy(int objectId, string objectTypeString, CancellationToken ct = default)
	{
		var glossaryMappingsQuery = await glossaryMappingsQueryService.GetBaseGlossaryMappingsQuery(mapping => mapping.ObjectId == objectId &&
			mapping.ObjectType.Equals(objectTypeString) && !mapping.ElementId.HasValue, ct);
		SharedObjectTypeEnum.ObjectType? objectType = SharedObjectTypeEnum.StringToType(objectTypeString);
		if (objectType != null)
		{
			if (SharedObjectTypeEnum.GetTypesStoredInTablesTable().Contains((SharedObjectTypeEnum.ObjectType)objectType))
			{
				return await GetGlossaryEntryTableHierarchy(glossaryMappingsQuery, ct);
			}
			if (SharedObjectTypeEnum.GetTypesStoredInReportsTable().Contains((SharedObjectTypeEnum.ObjectType)objectType))
			{
				return await GetGlossaryEntryReportHierarchy(glossaryMappingsQuery, ct);
			}
		}

		return new List<GlossaryEntryDTO>();
	}

	/// <summary>
	/// Inner-joins the object-level mappings to Tables on ObjectId, so mappings without a matching
	/// table row drop out. Type, class and database class of the linked item are worked out from
	/// the table's own ObjectType, Subtype and database class.
	/// </summary>
	private async Task<List<GlossaryEntryDTO>> GetGlossaryEntryTableHierarchy(IQueryable<GlossaryMappings> glossaryMappingsQuery, CancellationToken ct)
	{
		return await glossaryMappingsQuery
			.Join(RepositoryContext.Tables,
				glossaryMapping => glossaryMapping.ObjectId,
				table => table.TableId,
				(glossaryMapping, table) => new { glossaryMapping, table })
			.OrderBy(c => c.glossaryMapping.Term.Title)
			.Select(result => new GlossaryEntryDTO
			{
				Id = result.glossaryMapping.Term.TermId,
				DisplayName = result.glossaryMapping.Term.Title,
				Type = new GlossaryTermTypeDTO
				{
					IconId = result.glossaryMapping.Term.Type.IconId
				},
				GlossaryEntryLinkedTo = new GlossaryEntryLinkedTo(result.table.TableId, result.table.Name, result.table.Title,
					TypeService.GetType(result.table.ObjectType, result.table.Subtype, null)!, ClassService.GetClass(result.table.ObjectType)!,
					ClassService.GetClass(result.table.Database.Class)!)
			})
			.ToListAsync(ct);
	}
	/// <summary>
	/// Works like the table version but joins on ReportId and reads the type, class and database
	/// class from the report row.
	/// </summary>
	private async Task<List<GlossaryEntryDTO>> GetGlossaryEntryReportHierarchy(IQueryable<GlossaryMappings> glossaryMappingsQuery, CancellationToken ct)
	{
		return await glossaryMappingsQuery
			.Join(RepositoryContext.Reports,
				glossaryMapping => glossaryMapping.ObjectId,
				report => report.ReportId,
				(glossaryMapping, report) => new { glossaryMapping, report })
			.OrderBy(c => c.glossaryMapping.Term.Title)
			.Select(result => new GlossaryEntryDTO
			{
				Id = result.glossaryMapping.Term.TermId,
				DisplayName = result.glossaryMapping.Term.Title,
				Type = new GlossaryTermTypeDTO
				{
					IconId = result.glossaryMapping.Term.Type.IconId
				},
				GlossaryEntryLinkedTo = new GlossaryEntryLinkedTo(result.report.ReportId, result.report.Name, result.report.Title,
					TypeService.GetType(result.report.ObjectType, result.report.Subtype, null)!, ClassService.GetClass(result.report.ObjectType)!,
					ClassService.GetClass(result.report.Database.Class)!)
			})
			.ToListAsync(ct);
	}
}
