/*
 * Reads dashboards, their parameters and user-session statistics through Entity Framework, mostly
 * as projected read models rather than tracked entities. Each query is composed as an IQueryable
 * and run once with a ToList or FirstOrDefault call, so filtering, grouping and AutoMapper
 * projections are built into the query rather than applied to loaded rows. Filter expressions are
 * built by private helpers before the query starts. Timeframe filters come from a
 * DashboardTimeframeSelection. The linked-dashboards filter is chosen by object type and may need
 * its own database round trip first.
 */
using AutoMapper;
using AutoMapper.QueryableExtensions;
using Brivitro.Persistence.Features.Base;
using Brivitro.Persistence.Features.Dashboards.Interfaces;
using Brivitro.Persistence.Features.Dashboards.Models;
using Brivitro.Persistence.Features.Permissions.Extensions;
using Brivitro.Persistence.Features.Permissions.Interfaces;
using Brivitro.Persistence.Sieve;
using Brivitro.Repository.EntityFrameworkModel.Context;
using Brivitro.Repository.EntityFrameworkModel.Interfaces;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.UserContext.Features.RepositoryConnection;
using Microsoft.EntityFrameworkCore;
using Sieve.Models;
using Sieve.Services;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Threading;
using System.Threading.Tasks;

namespace Brivitro.Persistence.Features.Dashboards;

/// <summary>
/// The context is shared with the base Repository. The mapper's configuration drives every
/// ProjectTo call, and sieveProcessor is used only by the dashboard list query.
/// </summary>
internal sealed class DashboardsRepository(CustomRepositoryContext context, IMapper mapper, ISieveProcessor sieveProcessor,
    IGlobalPermissionsRepository globalPermissionsRepository)
    : Repository<Repository.EntityFrameworkModel.Models.Dashboards>(context), IDashboardsRepository
{
	/// <summary>
	/// Builds each parameter of one dashboard together with its dataset-parameter mappings in a
	/// single query through nested Select projections. Returns an empty list when the dashboard has
	/// no parameters.
	/// </summary>
	public async Task<IList<DashboardParameter>> GetDashboardParametersAsync(int dashboardId, CancellationToken ct)
	{
		var parameters = await context.DashboardsParameters
			.Where(param => param.DashboardId == dashboardId)
			.Select(param => new DashboardParameter
			{
				DashboardId = param.DashboardId,
				DashboardParameterId = param.DashboardParameterId,
				DefaultValue = param.DefaultValue,
				Label = param.Label,
				Name = param.Name,
				Type = param.Type,
				Values = param.Values,
				Guid = param.Guid,
				ParameterMappings = param.DashboardsDashboardsDatasetsParameters.Select(dashboardDatasetParameters => new DashboardParameterMappings
				{
					DashboardDatasetParameterId = dashboardDatasetParameters.DashboardDashboardDatasetParameterId,
					DashboardParameterId = dashboardDatasetParameters.DashboardParameterId,
					DatasetParameterId = dashboardDatasetParameters.DatasetParameterId,
					Guid = dashboardDatasetParameters.Guid,
					// Ignore attached widget to other dashboards
					VisualizationIds = dashboardDatasetParameters.DatasetParameter.Dataset.DashboardsDatasetsVisualizations
						.Where(visualization => visualization.DashboardsWidgets.Any(widget => widget.DashboardTab.DashboardId == dashboardId))
						.Select(v => v.DashboardDatasetVisualizationId).ToList()
				}).ToList()
			})
			.ToListAsync(ct);

		return parameters;
	}

	public async Task<IEnumerable<TResult>> GetDashboardsAsync<TResult>(SieveModel sieveModel, CancellationToken cancellationToken = default)
    {
		// Permissions are loaded first because FilterByGlobalAdmin needs them to restrict the
		// query. System dashboards are always excluded, and Sieve filtering, sorting and paging run
		// only on what is left.
		var permissions = await globalPermissionsRepository.GetByCurrentUserAsync(cancellationToken);

		// Sieve is applied to the entity query before ProjectTo, so Sieve's filter and sort names
		// refer to dashboard entity members, not TResult members. TResult needs an AutoMapper map
		// from the dashboard entity.
		return await sieveProcessor.Apply(sieveModel, context.Dashboards
			.Where(dashboard => !dashboard.IsSystem)
			.FilterByGlobalAdmin(permissions))
			.ProjectTo<TResult>(mapper.ConfigurationProvider)
			.ToListAsync(cancellationToken);
    }

	/// <summary>
	/// Returns dashboards whose parameters have the given type and are enabled for objects,
	/// narrowed further by a filter that depends on objectType.
	/// </summary>
	public async Task<IEnumerable<ParametrizedDashboardEntity>> GetLinkedDashboardsAsync(
		int objectId, string objectType, CancellationToken cancellationToken = default)
	{
		var condition = await getLinkedDashboardsFilter(objectId, objectType, cancellationToken);

		// Type is upper-cased before the comparison, so only an upper-case objectType such as
		// "REPORTING" can match.
		return await context.DashboardsParameters
			.Where(param => param.Type.ToUpper().Equals(objectType) && param.EnableForObject)
			.Where(condition)
			.ProjectTo<ParametrizedDashboardEntity>(mapper.ConfigurationProvider)
			.ToListAsync(cancellationToken);
	}

	/// <summary>
	/// Returns default for TResult (null for reference types) when no dashboard matches the filter.
	/// </summary>
	public async Task<TResult> GetDashboardAsync<TResult>(Expression<Func<Repository.EntityFrameworkModel.Models.Dashboards, bool>> filter, CancellationToken cancellationToken = default)
	{
		return await context.Dashboards
			.Where(filter)
			.ProjectTo<TResult>(mapper.ConfigurationProvider)
			.FirstOrDefaultAsync(cancellationToken);
	}

	/// <summary>
	/// Returns the dashboard entity itself rather than a projection, or null when no dashboard has
	/// that Guid.
	/// </summary>
	public Task<Repository.EntityFrameworkModel.Models.Dashboards?> GetDashboardByGuidAsync(Guid guid, CancellationToken cancellationToken = default)
	{
		return context.Dashboards
			.FirstOrDefaultAsync(dashboard => dashboard.Guid == guid, cancellationToken);
	}

	/// <summary>
	/// Joins dated sessions to calendar rows and groups them by MonthLabel, giving one row per
	/// month. Each row counts distinct logins that had a desktop session and, separately, a web
	/// session. Months come back in MonthLabel order.
	/// </summary>
	public async Task<IEnumerable<ActiveUsers>> GetActiveUsersAsync(DashboardTimeframeSelection dashboardTimeframeSelection, CancellationToken cancellationToken = default)
	{
		var activeUsersQuery = context.DwhDates
			.Where(GetActiveUsersFilter(dashboardTimeframeSelection))
			.Join(context.DwhUserSessionsV, date => date.DateId, session => session.LoginDateId, (date, session) => new { session, date })
			.GroupBy(aggregate => aggregate.date.MonthLabel)
			.Select(grouping => new ActiveUsers
			{
				MonthLabel = grouping.Key,
				ActiveDesktopUsers = grouping.Select(aggregate => aggregate.session.DesktopSessions == 1 ? aggregate.session.UserLogin : null).Distinct().Count(),
				ActivePortalUsers = grouping.Select(aggregate => aggregate.session.WebSessions == 1 ? aggregate.session.UserLogin : null).Distinct().Count()
			})
			.OrderBy(aggregate => aggregate.MonthLabel);

		return await activeUsersQuery.ToListAsync(cancellationToken);
	}

	public async Task<IEnumerable<TopUsers>> GetTopUsersAsync(DashboardTimeframeSelection dashboardTimeframeSelection, CancellationToken cancellationToken = default)
	{
		// Groups sessions by login. With rows (day 1, web 1), (day 1, desktop 1) and (day 2, web
		// 1), the totals are: TotalSessions 3, UniqueTotalSessions 2, UniqueWebSessions 2 and
		// UniqueDesktopSessions 1. Results are ordered by distinct login days, most first.
		var topUsersQuery = context.DwhUserSessionsV
			.Where(GetTopUsersFilter(dashboardTimeframeSelection))
			.GroupBy(session => session.UserLogin)
			.Select(grouping => new TopUsers
			{
				UserLogin = grouping.Key,
				TotalSessions = grouping.Sum(session => session.DesktopSessions + session.WebSessions),
				DesktopSessions = grouping.Sum(session => session.DesktopSessions),
				WebSessions = grouping.Sum(session => session.WebSessions),
				UniqueWebSessions = grouping.Where(session => session.WebSessions == 1).Select(session => session.LoginDateId).Distinct().Count(),
				UniqueDesktopSessions = grouping.Where(session => session.DesktopSessions == 1).Select(session => session.LoginDateId).Distinct().Count(),
				UniqueTotalSessions = grouping.Select(session => session.LoginDateId).Distinct().Count()
			})
			.OrderByDescending(x => x.UniqueTotalSessions);

		return await topUsersQuery.ToListAsync(cancellationToken);
	}

	/// <summary>
	/// Filters calendar rows by Date. When the timeframe is not usable, or the Period is not
	/// handled, it returns a filter that keeps every row.
	/// </summary>
	private static Expression<Func<Repository.EntityFrameworkModel.Models.DwhDates, bool>> GetActiveUsersFilter(DashboardTimeframeSelection dashboardTimeframeSelection)
	{
		if (!ApplyFiltersCondition(dashboardTimeframeSelection))
		{
			return _ => true;
		}

		// Each case counts back from the current time. For example, Period Month with Interval 3
		// keeps dates from three months ago onward. The int cast for months and years drops any
		// fractional part of Interval.
		return dashboardTimeframeSelection.Period switch
		{
			TimeFrame.Day => x => x.Date >= DateTime.Now.AddDays(-dashboardTimeframeSelection.Interval!.Value),
			TimeFrame.Month => x => x.Date >= DateTime.Now.AddMonths(-(int)dashboardTimeframeSelection.Interval!.Value),
			TimeFrame.Year => x => x.Date >= DateTime.Now.AddYears(-(int)dashboardTimeframeSelection.Interval!.Value),
			_ => _ => true,
		};
	}

	/// <summary>
	/// Same timeframe rules as GetActiveUsersFilter, but applied to the session's LoginDate instead
	/// of a calendar Date.
	/// </summary>
	private static Expression<Func<DwhUserSessionsV, bool>> GetTopUsersFilter(DashboardTimeframeSelection dashboardTimeframeSelection)
	{
		if (!ApplyFiltersCondition(dashboardTimeframeSelection))
		{
			return _ => true;
		}

		return dashboardTimeframeSelection.Period switch
		{
			TimeFrame.Day => x => x.LoginDate >= DateTime.Now.AddDays(-dashboardTimeframeSelection.Interval!.Value),
			TimeFrame.Month => x => x.LoginDate >= DateTime.Now.AddMonths(-(int)dashboardTimeframeSelection.Interval!.Value),
			TimeFrame.Year => x => x.LoginDate >= DateTime.Now.AddYears(-(int)dashboardTimeframeSelection.Interval!.Value),
			_ => _ => true,
		};
	}

	/// <summary>
	/// True only when the selection is non-null, Interval has a value above zero and Period is not
	/// None. A null selection therefore applies no date filter.
	/// </summary>
	private static bool ApplyFiltersCondition(DashboardTimeframeSelection dashboardTimeframeSelection)
		=> dashboardTimeframeSelection is {Interval: > 0} and not {Period: TimeFrame.None};

	/// <summary>
	/// Any objectType other than "REPORTING" gets a filter that keeps every parameter.
	/// </summary>
	private async Task<Expression<Func<DashboardsParameters, bool>>> getLinkedDashboardsFilter(int objectId, string objectType, CancellationToken cancellationToken)
	{
		return objectType switch
		{
			"REPORTING" => await getLinkedDashboardsReportingFilter(objectId, cancellationToken),
			_ => _ => true
		};
	}

	private async Task<Expression<Func<DashboardsParameters, bool>>> getLinkedDashboardsReportingFilter(int objectId, CancellationToken cancellationToken)
	{
		// Checks whether any report on the database with Id objectId has usage-metric rows. The
		// result is a bool, not a list of Ids.
		var portalReportingIds = await context.Reports
			.Where(report => report.DatabaseId == objectId)
			.Join(context.ReportsUsageMetrics, report => report.ReportId, metrics => metrics.ReportId, (report, metrics) => report.ReportId)
			.AnyAsync(cancellationToken);

		// When no such report exists, parameters named "documentation_id" are excluded. Otherwise
		// every parameter is kept.
		if (portalReportingIds == false)
		{
			return param => param.Name.Equals("documentation_id") == false;
		}

		return _ => true;
	}
}
