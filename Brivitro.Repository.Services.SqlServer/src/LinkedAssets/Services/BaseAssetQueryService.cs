/*
 * Builds composable, not-yet-executed LINQ queries that turn many kinds of repository assets into
 * one shared shape, BaseAssetQueryModel. GetBaseObjectQuery chooses one source by object type, and
 * GetAllBaseObjectQuery concatenates all of them into a single query. Each builder creates a fresh
 * options object, lets the caller's callback change it, and then reads its flags. Where
 * ApplyPermissions is set, the builder either loads the current user's global permissions and
 * filters with FilterByDocumentationView, or hands off to a permission-aware query service. The
 * projection from LinkedAssetsProjections then maps each row to the shared model.
 */
using Brivitro.Application.Features.Workflows.Interfaces.Queries;
using Brivitro.Persistence;
using Brivitro.Persistence.Features.Lookups;
using Brivitro.Persistence.Features.Permissions.Extensions;
using Brivitro.Repository.EntityFrameworkModel.Context;
using Brivitro.Repository.EntityFrameworkModel.QueryMappings.LinkedAssetsQueryMappings;
using Brivitro.Repository.Services.Features.DatabaseObjects.Columns.Extensions;
using Brivitro.Repository.Services.Features.LinkedAssets.Interfaces;
using Brivitro.Repository.Services.Features.Glossaries.Interfaces.Queries;
using Brivitro.Repository.Services.Settings;
using Brivitro.Shared.Enums;
using System.Linq.Expressions;
using SharedObjectTypeEnum = Brivitro.Shared.Enums.SharedObjectTypeEnum;
using SharedDatabaseClassEnum = Brivitro.Shared.Enums.SharedDatabaseClassEnum;

namespace Brivitro.Repository.Services.SqlServer.Features.LinkedAssets.Services;

public class BaseAssetQueryService(
    RepositoryDbContext repositoryContext,
    ICurrentUserService currentUserService,
    IGlossaryTermsQueryService glossaryTermsQueryService,
    ILookupQueryService lookupQueryService,
    IGlossariesQueryService glossariesQueryService,
    IUnitOfWork unitOfWork) : IBaseAssetQueryService
{
	public async Task<IQueryable<BaseAssetQueryModel>> GetBaseObjectQuery(SharedObjectTypeEnum.ObjectType objectType, Action<GetObjectOptions>? options = null, CancellationToken ct = default)
	{
		// The category checks for table-like, procedure-like and report-like types run before the
		// switch, so any type in those groups never reaches it. The switch handles only the
		// remaining single types, and any other type throws NotSupportedException.
		if (SharedObjectTypeEnum.IsTableLikeObject(objectType))
			return await GetTables(options, ct);

		if (SharedObjectTypeEnum.IsProcedureLikeObject(objectType))
			return GetProcedures(options);

		if (SharedObjectTypeEnum.IsReportLikeObject(objectType))
			return await GetReports(options, ct);

		return objectType switch
		{
			SharedObjectTypeEnum.ObjectType.Trigger => GetTriggers(),
			SharedObjectTypeEnum.ObjectType.Database => GetDatabasesAndReporting(),
			SharedObjectTypeEnum.ObjectType.Glossary => await GetGlossaries(options),
			SharedObjectTypeEnum.ObjectType.Term => await GetTerms(options),
			SharedObjectTypeEnum.ObjectType.Lookup => await GetLookups(options),
			_ => throw new NotSupportedException("Given object type is not supported.")
		};
	}
	/// <summary>
	/// Composes one query over every asset kind. Tables, reports, terms, lookups and glossaries are
	/// built with ApplyPermissions set to true, while procedures, triggers and databases use their
	/// default options. Their permission state therefore depends on GetObjectOptions defaults.
	/// </summary>
	public async Task<IQueryable<BaseAssetQueryModel>> GetAllBaseObjectQuery(CancellationToken ct = default)
	{
		var tablesQuery = await GetTables(options: options => { options.ApplyPermissions = true; }, ct);
		var reportsQuery = await GetReports(option => { option.ApplyPermissions = true; }, ct);
		var termQuery = await GetTerms(option => { option.ApplyPermissions = true; }, ct);
		var lookupsQuery = await GetLookups(option => { option.ApplyPermissions = true; }, ct);
		var glossariesQuery = await GetGlossaries(option => { option.ApplyPermissions = true; }, ct);

		// Concat keeps every row, including duplicates, and compiles only because every source is
		// projected to BaseAssetQueryModel. Permission lookups are already awaited above, but the
		// combined query does not run until it is enumerated.
		return tablesQuery
			.Concat(GetProcedures())
			.Concat(reportsQuery)
			.Concat(GetTriggers())
			.Concat(GetDatabasesAndReporting())
			.Concat(glossariesQuery)
			.Concat(termQuery)
			.Concat(lookupsQuery);
	}

	public async Task<IQueryable<BaseAssetQueryModel>> GetTables(Action<GetObjectOptions>? options = null, CancellationToken ct = default)
	{
		var fetchOptions = new GetObjectOptions();
		// A new options object per call means one caller's settings never carry over into another
		// call.
		options?.Invoke(fetchOptions);

		IQueryable<EntityFrameworkModel.Models.Tables> baseQuery = repositoryContext.Tables;

		if (fetchOptions.ApplyPermissions)
		{
			// The permissions are fetched now, before the returned query is executed, so the
			// filter uses the permissions current at build time.
			var permissions = await unitOfWork.GlobalPermissionsRepository.GetByCurrentUserAsync(ct);

			baseQuery = baseQuery.FilterByDocumentationView(repositoryContext, currentUserService, permissions);
		}

		// The full options object goes to the projection, so the options can change what is
		// projected as well as what is filtered.
		return baseQuery.Select(LinkedAssetsProjections.GetLinkedTablesProjection(fetchOptions));
	}

	/// <summary>
	/// Stays synchronous and takes no cancellation token, so it loads permissions with the blocking
	/// GetByCurrentUser. This also lets GetAllBaseObjectQuery use it inline inside the Concat
	/// chain.
	/// </summary>
	public IQueryable<BaseAssetQueryModel> GetProcedures(Action<GetObjectOptions>? options = null)
	{
		var fetchOptions = new GetObjectOptions();
		options?.Invoke(fetchOptions);

		IQueryable<EntityFrameworkModel.Models.Procedures> baseQuery = repositoryContext.Procedures;

		if (fetchOptions.ApplyPermissions)
		{
			var permissions = unitOfWork.GlobalPermissionsRepository.GetByCurrentUser();

			baseQuery = baseQuery.FilterByDocumentationView(repositoryContext, currentUserService, permissions);
		}

		return baseQuery.Select(LinkedAssetsProjections.GetLinkedProceduresProjection(fetchOptions));
	}

	public async Task<IQueryable<BaseAssetQueryModel>> GetReports(Action<GetObjectOptions>? options = null, CancellationToken ct = default)
	{
		var fetchOptions = new GetObjectOptions();
		options?.Invoke(fetchOptions);

		IQueryable<EntityFrameworkModel.Models.Reports> baseQuery = repositoryContext.Reports;

		if (fetchOptions.ApplyPermissions)
		{
			var permissions = await unitOfWork.GlobalPermissionsRepository.GetByCurrentUserAsync(ct);

			baseQuery = baseQuery.FilterByDocumentationView(repositoryContext, currentUserService, permissions);
		}

		return baseQuery.Select(LinkedAssetsProjections.GetLinkedReportsProjection(fetchOptions));
	}

	/// <summary>
	/// The filter is applied first, then the permission filter, then the optional DefaultSort, so
	/// the sort orders only rows that passed both filters. The permission lookup here is called
	/// without a cancellation token.
	/// </summary>
	public async Task<IQueryable<BaseAssetQueryModel>> GetColumns(Expression<Func<EntityFrameworkModel.Models.Columns, bool>>? filter, Action<GetElementOptions>? options = null)
	{
		var fetchOptions = new GetElementOptions();
		options?.Invoke(fetchOptions);

		IQueryable<EntityFrameworkModel.Models.Columns> baseQuery = repositoryContext.Columns;

		if (filter is not null)
			baseQuery = baseQuery.Where(filter);

		if (fetchOptions.ApplyPermissions)
		{
			var permissions = await unitOfWork.GlobalPermissionsRepository.GetByCurrentUserAsync();

			baseQuery = baseQuery.FilterByDocumentationView(repositoryContext, currentUserService, permissions);
		}

		if (fetchOptions.ApplySort)
			baseQuery = baseQuery.DefaultSort();

		// Only the GetParent and GetContainer flags reach the projection, not the whole options
		// object.
		return baseQuery.Select(LinkedAssetsProjections.GetLinkedColumnsProjection(fetchOptions.GetParent, fetchOptions.GetContainer));
	}

	/// <summary>
	/// Unlike GetColumns, no permissions are loaded here; FilterByDocumentationView is called with
	/// only the context and the current user service.
	/// </summary>
	public IQueryable<BaseAssetQueryModel> GeParameters(Expression<Func<EntityFrameworkModel.Models.Parameters, bool>>? filter, Action<GetElementOptions>? options = null)
	{
		var fetchOptions = new GetElementOptions();
		options?.Invoke(fetchOptions);

		IQueryable<EntityFrameworkModel.Models.Parameters> baseQuery = repositoryContext.Parameters;

		if (filter is not null)
			baseQuery = baseQuery.Where(filter);

		if (fetchOptions.ApplyPermissions)
			baseQuery = baseQuery.FilterByDocumentationView(repositoryContext, currentUserService);

		return baseQuery.Select(LinkedAssetsProjections.GetLinkedParametersProjection(fetchOptions.GetParent, fetchOptions.GetContainer));
	}

	private async Task<IQueryable<BaseAssetQueryModel>> GetLookups(Action<GetObjectOptions>? options = null, CancellationToken ct = default)
	{
		var fetchOptions = new GetObjectOptions();
		options?.Invoke(fetchOptions);

		IQueryable<EntityFrameworkModel.Models.Lookups> baseQuery;
		// With permissions, the lookup query service supplies its own base query with no extra
		// filter. Without permissions, every row of Lookups is used.
		if (fetchOptions.ApplyPermissions)
			baseQuery = await lookupQueryService.GetBaseLookupsQuery(filterExpression: null, ct: ct);
		else
			baseQuery = repositoryContext.Lookups;

		return baseQuery.Select(LinkedAssetsProjections.GetLinkedLookupsProjection);
	}

	/// <summary>
	/// Returns every trigger, with no permission filtering and no options.
	/// </summary>
	private IQueryable<BaseAssetQueryModel> GetTriggers()
	{
		return repositoryContext.Triggers.Select(LinkedAssetsProjections.GetLinkedTriggersProjection);
	}

	private IQueryable<BaseAssetQueryModel> GetDatabasesAndReporting()
	{
		// Keeps only Databases rows whose Class string matches the string for the Database object
		// type or for the Reporting database class. Glossaries live in the same table under their
		// own Class value, so this filter keeps them out.
		return repositoryContext.Databases.Where(x => x.Class == SharedObjectTypeEnum.TypeToString(SharedObjectTypeEnum.ObjectType.Database)
			|| x.Class == SharedDatabaseClassEnum.TypeToString(SharedDatabaseClassEnum.DatabaseClass.Reporting))
			.Select(LinkedAssetsProjections.GetLinkedDatabasesProjection);
	}

	private async Task<IQueryable<BaseAssetQueryModel>> GetGlossaries(Action<GetObjectOptions>? options = null, CancellationToken ct = default)
	{
		var fetchOptions = new GetObjectOptions();
		options?.Invoke(fetchOptions);

		// The glossary class string is computed once, before the query is built, and the Where
		// clause below captures it.
		var glossaryType = SharedObjectTypeEnum.TypeToString(SharedObjectTypeEnum.ObjectType.Glossary);

		IQueryable<EntityFrameworkModel.Models.Databases> baseQuery;
		// With permissions, the visible-glossaries query from the glossaries service replaces the
		// plain Class filter.
		if (fetchOptions.ApplyPermissions)
			baseQuery = await glossariesQueryService.GetVisibleGlossariesQuery(filterExpression: null, ct: ct);
		else
			baseQuery = repositoryContext.Databases
							.Where(x => x.Class.Equals(glossaryType));

		// Glossaries are Databases rows, so they reuse the same database projection as
		// GetDatabasesAndReporting.
		return baseQuery
				.Select(LinkedAssetsProjections.GetLinkedDatabasesProjection);
	}

	private async Task<IQueryable<BaseAssetQueryModel>> GetTerms(Action<GetObjectOptions>? options = null, CancellationToken ct = default)
	{
		var fetchOptions = new GetObjectOptions();
		options?.Invoke(fetchOptions);

		IQueryable<EntityFrameworkModel.Models.GlossaryTerms> baseQuery;
		// With permissions, the term query service supplies the base query with no extra filter.
		// Without permissions, every GlossaryTerms row is used.
		if (fetchOptions.ApplyPermissions)
			baseQuery = await glossaryTermsQueryService.GetBaseTermsQuery(filterExpression: null, ct: ct);
		else
			baseQuery = repositoryContext.GlossaryTerms;

		return baseQuery.Select(LinkedAssetsProjections.GetLinkedTermsProjection);
	}
}
