/*
 * Reads and changes area records through a shared Entity Framework context. AutoMapper's ProjectTo
 * maps entities to response models inside the SQL query, so only mapped columns are fetched. Area
 * hierarchies are walked a fixed number of parent links deep, not recursively. An area's linked
 * objects come from five per-kind queries over AreaLinks. These are unioned into one query, and
 * Sieve then filters, sorts or pages it before it runs. Custom fields are written by reflection
 * onto same-named entity properties and saved in the same call.
 */
using AutoMapper;
using AutoMapper.QueryableExtensions;
using Brivitro.CommonModels.Models.Features.Domains;
using Brivitro.Repository.EntityFrameworkModel.Customization;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.Shared.Enums;
using Brivitro.Shared.Tools.Extensions;
using Brivitro.UserContext.Features.RepositoryConnection;
using Brivitro.Persistence.Features.Areas.Interfaces;
using Brivitro.Persistence.Sieve;
using Brivitro.Public.Models.Public.v1.Features.Areas;
using Brivitro.Public.Models.Public.v1.Features.CustomFields;
using Brivitro.Public.Models.Public.v1.Features.LinkedObjects;
using Microsoft.EntityFrameworkCore;
using Sieve.Services;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace Brivitro.Persistence.Features.Areas;

internal class AreasRepository : IAreasRepository
{
	private CustomRepositoryContext _db;
	private readonly IMapper _mapper;
	private readonly ISieveProcessor _sieveProcessor;
	/// <summary>
	/// String forms of the Database and Glossary enum values, computed once in the constructor. A
	/// link whose ObjectType equals either one counts as a database link.
	/// </summary>
	private readonly string databaseType;
	private readonly string glossaryType;

	public AreasRepository(
		CustomRepositoryContext customRepositoryContext,
		IMapper mapper,
		ISieveProcessor sieveProcessor) 
	{
		_db = customRepositoryContext;
		_mapper = mapper;
		_sieveProcessor = sieveProcessor;
		databaseType = SharedDatabaseClassEnum.TypeToString(SharedDatabaseClassEnum.DatabaseClass.Database);
		glossaryType = SharedDatabaseClassEnum.TypeToString(SharedDatabaseClassEnum.DatabaseClass.Glossary);
	}

	/// <summary>
	/// Only begins tracking the entity without saving it; a later SaveChangesAsync on this context
	/// persists any changes made to it.
	/// </summary>
	public void Attach(Brivitro.Repository.EntityFrameworkModel.Models.Areas area)
	{
		_db.Areas.Attach(area);
	}

	public async Task<Brivitro.Repository.EntityFrameworkModel.Models.Areas> GetWithParentAndDomainByIdAsync(int areaId, CancellationToken cancellationToken = default)
	{
		return await _db.Areas
			.Include(area => area.ParentArea)
			.Include(area => area.Domain)
			.FirstOrDefaultAsync(area => area.AreaId == areaId, cancellationToken);
	}

	/// <summary>
	/// Matches areas whose parent, grandparent or great-grandparent is areaId. For the chain
	/// 1→5→9→12→20 with areaId 1, this returns 5, 9 and 12 but not 20, and never areaId itself.
	/// </summary>
	public async Task<IList<int>> GetNestedAreaIdsAsync(int areaId, CancellationToken cancellationToken = default)
	{
		return await _db.Areas
			.Where(area => area.ParentArea.AreaId == areaId
				|| area.ParentArea.ParentArea.AreaId == areaId
				|| area.ParentArea.ParentArea.ParentArea.AreaId == areaId)
			.Select(area => area.AreaId)
			.ToListAsync(cancellationToken);
	}

	/// <summary>
	/// Yields null when no area has this id.
	/// </summary>
	public async Task<SimpleAreaResponse> GetSimpleAreaByIdAsync(int areaId, CancellationToken cancellationToken = default)
	{
		return await _db.Areas
			.ProjectTo<SimpleAreaResponse>(_mapper.ConfigurationProvider)
			.FirstOrDefaultAsync(area => area.Id == areaId, cancellationToken);
	}

	public async Task<DetailedAreaResponse> GetDetailedAreaByIdAsync(int areaId, CancellationToken cancellationToken = default)
	{
		return await _db.Areas
			.ProjectTo<DetailedAreaResponse>(_mapper.ConfigurationProvider)
			.FirstOrDefaultAsync(area => area.Id == areaId, cancellationToken);
	}

	public async Task<IEnumerable<LinkedObjectResponse>> GetLinkedObjectsAsync(int areaId, LinkedObjectsQueryParameters queryParameters, CancellationToken cancellationToken = default)
	{
		// Union removes rows that repeat across the five kinds. Sieve is applied after the union,
		// so filtering, sorting and paging work on the combined set.
		var query = GetLinkedTables(areaId)
			.Union(GetLinkedProcedures(areaId))
			.Union(GetLinkedReports(areaId))
			.Union(GetLinkedDatabases(areaId))
			.Union(GetLinkedTerms(areaId));

		return await _sieveProcessor.Apply(queryParameters, query)
			.ToListAsync(cancellationToken);
	}

	/// <summary>
	/// A link matches only when its ObjectType equals the table's own ObjectType, so a shared
	/// numeric id from another kind does not match.
	/// </summary>
	private IQueryable<LinkedObjectResponse> GetLinkedTables(int areaId)
	{
		return _db.Tables
			.Where(table => _db.AreaLinks.Any(link => link.AreaId == areaId && link.ObjectId == table.TableId && link.ObjectType == table.ObjectType))
			.ProjectTo<LinkedObjectResponse>(_mapper.ConfigurationProvider);
	}

	private IQueryable<LinkedObjectResponse> GetLinkedTerms(int areaId)
	{
		// Terms are matched against the literal type "TERM" rather than a column on the term
		// entity.
		return _db.GlossaryTerms
			.Where(term => _db.AreaLinks.Any(link => link.AreaId == areaId && link.ObjectId == term.TermId && link.ObjectType == "TERM"))
			.ProjectTo<LinkedObjectResponse>(_mapper.ConfigurationProvider);
	}

	public Task<bool> ExistsAsync(int areaId, CancellationToken cancellationToken = default)
	{
		return _db.Areas
			.AnyAsync(area => area.AreaId == areaId, cancellationToken);
	}

	/// <summary>
	/// Expects the area to exist, because Fields is read from the loaded entity without a null
	/// check.
	/// </summary>
	public async Task<CustomFieldCollection> GetCustomFieldsAsync(int areaId, CancellationToken cancellationToken = default)
	{
		var area = await _db.Areas
			.FirstOrDefaultAsync(area => area.AreaId == areaId, cancellationToken);

		return CustomFieldCollection.From(area.Fields);
	}

	public async Task PutCustomFieldsAsync(int areaId, IReadOnlyList<CustomFieldInfo> customFieldInfos, CancellationToken cancellationToken = default)
	{
		var area = await _db.Areas
			.FirstOrDefaultAsync(area => area.AreaId == areaId, cancellationToken);

		// Each name gets its first letter upper-cased to find the property, so "description" sets
		// Description. The name must match a public property of the entity. Values are trimmed,
		// and null stays null.
		foreach (var customFieldInfo in customFieldInfos)
			typeof(Brivitro.Repository.EntityFrameworkModel.Models.Areas).GetProperty(customFieldInfo.Name.FirstLetterToUpper()).SetValue(area, customFieldInfo.Value?.Trim());

		await _db.SaveChangesAsync(cancellationToken);
	}

	/// <summary>
	/// The domain type is compared through its string form, because that is how Domain.Type is
	/// stored.
	/// </summary>
	public async Task<IEnumerable<Brivitro.Repository.EntityFrameworkModel.Models.Areas>> GetByWorkflowStatusIdsAndDomainType(IList<int> workflowStatusIds, DomainType.DomainTypeEnum domainType, CancellationToken cancellationToken = default)
	{
		return await _db.Areas
			.Where(area => workflowStatusIds.Contains(area.WorkflowStatusId))
			.Where(area => area.Domain.Type == DomainType.TypeToString(domainType))
			.ToListAsync(cancellationToken);
	}

	public Task<List<int>> GetAreaIdsByDomainId(int domainId, CancellationToken cancellationToken = default)
	{
		return _db.Areas
			.Where(area => area.DomainId == domainId)
			.Select(area => area.AreaId)
			.ToListAsync(cancellationToken);
	}

	/// <summary>
	/// Returns direct children and then grandchildren, which is two levels, whereas
	/// GetNestedAreaIdsAsync goes three. Concat keeps duplicates, but each area has one parent, so
	/// an id appears at most once.
	/// </summary>
	public Task<List<int>> GetChildAreaIdsByAreaId(int areaId, CancellationToken cancellationToken = default)
	{
		return _db.Areas
			.Where(area => area.ParentAreaId == areaId)
			.Select(area => area.AreaId)
			.Concat(
				_db.Areas
				.Where(area => area.ParentArea.ParentAreaId == areaId)
				.Select(area => area.AreaId)
				).ToListAsync(cancellationToken);
	}

	/// <summary>
	/// ExecuteDeleteAsync sends one DELETE statement straight to the database. It needs no
	/// SaveChangesAsync, and it does not update entities this context already tracks.
	/// </summary>
	public async Task BulkDeleteAreas(IEnumerable<int> areaIds, CancellationToken cancellationToken)
	{
		await _db.Areas
			.Where(area => areaIds.Contains(area.AreaId))
			.ExecuteDeleteAsync(cancellationToken);
	}

	/// <summary>
	/// Collects the Type of each database that holds a table linked to any of the areas, plus each
	/// database linked directly as a database or glossary. Distinct then returns every type once.
	/// </summary>
	public async Task<IList<string>> GetLinkedDatabasesTypes(IEnumerable<int> areaIds, CancellationToken cancellationToken = default) => await _db.Tables
		.Where(table => _db.AreaLinks.Any(link => areaIds.Contains(link.AreaId) && link.ObjectId == table.TableId && link.ObjectType == table.ObjectType))
		.Select(table => table.Database.Type)
		.Union(_db.Databases
			.Where(database => _db.AreaLinks
				.Any(link => areaIds.Contains(link.AreaId) && link.ObjectId == database.DatabaseId && (link.ObjectType == databaseType || link.ObjectType == glossaryType)))
			.Select(database => database.Type)
		)
		.Distinct()
		.ToListAsync(cancellationToken);

	private IQueryable<LinkedObjectResponse> GetLinkedDatabases(int areaId)
	{
		return _db.Databases
			.Where(database => _db.AreaLinks.Any(link => link.AreaId == areaId && link.ObjectId == database.DatabaseId && (link.ObjectType == databaseType || link.ObjectType == glossaryType)))
			.ProjectTo<LinkedObjectResponse>(_mapper.ConfigurationProvider);
	}

	/// <summary>
	/// Reports are matched by id plus their own ObjectType, as tables are.
	/// </summary>
	private IQueryable<LinkedObjectResponse> GetLinkedReports(int areaId)
	{
		return _db.Reports
			.Where(report => _db.AreaLinks.Any(link => link.AreaId == areaId && link.ObjectId == report.ReportId && link.ObjectType == report.ObjectType))
			.ProjectTo<LinkedObjectResponse>(_mapper.ConfigurationProvider);
	}

	/// <summary>
	/// Procedures are matched by id plus their own ObjectType, as tables are.
	/// </summary>
	private IQueryable<LinkedObjectResponse> GetLinkedProcedures(int areaId)
	{
		return _db.Procedures
			.Where(procedure => _db.AreaLinks.Any(link => link.AreaId == areaId && link.ObjectId == procedure.ProcedureId && link.ObjectType == procedure.ObjectType))
			.ProjectTo<LinkedObjectResponse>(_mapper.ConfigurationProvider);
	}
}
