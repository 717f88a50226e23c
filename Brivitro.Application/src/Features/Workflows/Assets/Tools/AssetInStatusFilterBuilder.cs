/*
 * Builds a LINQ predicate that selects assets in a workflow status by who they are assigned to,
 * using the sets and flags carried by a WorkflowRuleProcessorContext. BuildFilter chooses one of
 * three cases from UserIds: an unassigned filter, no filter at all, or an assigned-users filter.
 * Each filter joins constant checks, an asset-id membership test and conditions on custom field
 * columns. Those columns are addressed by property name on AssetInStatusQueryModel, so every name
 * in CustomFieldColNames must be a string property of that model, or Expression.Property throws
 * while the filter is built.
 */
using Brivitro.Application.Features.Workflows.Models.DTO;
using Brivitro.Application.Features.Workflows.Models.Enums;
using Brivitro.Application.Features.Workflows.Models.Queries;
using Brivitro.Helpers.Extensions;
using Brivitro.Repository.EntityFrameworkModel.QueryMappings.Portal.StewardHubQueryMappings;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;

namespace Brivitro.Application.Features.Workflows.Assets.Tools;

public static class AssetInStatusFilterBuilder
{
	/// <summary>
	/// A null UserIds asks for unassigned assets. An empty list returns null, meaning no predicate.
	/// Any ids build the assigned filter. For example, UserIds = [4, 9] goes to
	/// BuildAssignedUsersFilter, while UserIds = [] returns null.
	/// </summary>
	public static Expression<Func<AssetInStatusQueryModel, bool>> BuildFilter(
		WorkflowRuleProcessorContext context)
	{
		if (context.UserIds == null)
		{
			return BuildUnassignedFilter(context);
		}

		if (!context.UserIds.Any())
		{
			return null;
		}

		return BuildAssignedUsersFilter(context);
	}

	private static Expression<Func<AssetInStatusQueryModel, bool>> BuildAssignedUsersFilter(
		WorkflowRuleProcessorContext context)
	{
		if (!context.UserIds.Any())
		{
			return null;
		}

		// The distinct asset ids are embedded as a constant without being materialized here. The
		// Contains call below is Enumerable.Contains<int>, so AssetInStatusQueryModel.Id must be
		// an int.
		var filteredAssetIds = context.AssetUserByRolesFilterByUsers.Select(tu => tu.AssetId).Distinct();
		var fieldParameter = Expression.Parameter(typeof(AssetInStatusQueryModel));
		var areAnyUsersInGroups = Expression.Constant(context.AreAnyUsersInGroups);
		var areAnyUserInGlobalRole = Expression.Constant(context.AreAnyUserInGlobalRole);
		var filteredAssetsExpression = Expression.Call(typeof(Enumerable), "Contains", new[] { typeof(int) },
			new Expression[]
			{
				Expression.Constant(filteredAssetIds),
				Expression.Property(fieldParameter, nameof(AssetInStatusQueryModel.Id)),
			});
		// Both context flags are fixed when the filter is built. If either is true, the predicate
		// matches every asset whatever its id. Otherwise an asset matches only when its id is
		// among the users' role assignments.
		var wfBody = Expression.OrElse(Expression.OrElse(areAnyUsersInGroups, areAnyUserInGlobalRole),
			filteredAssetsExpression);

		var customFieldFilterBody =
			GetCustomFieldConditions(fieldParameter, context.UserStringIds, context.CustomFieldColNames);

		if (customFieldFilterBody != null)
		{
			// A custom field holding one of the user ids is another way to match, so it is OR-ed
			// with the rest.
			wfBody = Expression.OrElse(customFieldFilterBody, wfBody);
		}

		return Expression.Lambda<Func<AssetInStatusQueryModel, bool>>(wfBody, fieldParameter);
	}

	/// <summary>
	/// Unassigned means no group members, no global role holders and no asset role holders. The
	/// group and global role flags are constants, evaluated when the filter is built; the asset
	/// role check is made per asset.
	/// </summary>
	private static Expression<Func<AssetInStatusQueryModel, bool>> BuildUnassignedFilter(
		WorkflowRuleProcessorContext context)
	{
		var fieldParameter = Expression.Parameter(typeof(AssetInStatusQueryModel));
		var areAnyUsersInGroups =
			Expression.Constant(!context.UsersInGroup.Any());
		var areAnyUserInGlobalRole =
			Expression.Constant(!context.GlobalUserInRoles.Any());
		var assetIdsWithRoles = context.AllAssetUserByRoles.Select(tu => tu.AssetId).Distinct();
		// The negated Contains keeps only assets that appear in no asset role assignment at all,
		// whoever the user is.
		var areAnyUserInAssetRole = Expression.Not(Expression.Call(typeof(Enumerable), "Contains",
			new[] { typeof(int) },
			new Expression[]
			{
				Expression.Constant(assetIdsWithRoles),
				Expression.Property(fieldParameter, nameof(AssetInStatusQueryModel.Id)),
			}));

		var wfBody =
			Expression.AndAlso(
				Expression.AndAlso(areAnyUsersInGroups, areAnyUserInGlobalRole), areAnyUserInAssetRole);
		var customFieldFilterBody = GetNullOrEmptyCustomFieldConditions(fieldParameter, context.CustomFieldColNames);

		if (customFieldFilterBody != null)
		{
			// AND-ing means every custom field column must also be null or empty for an asset to
			// count as unassigned.
			wfBody = Expression.AndAlso(customFieldFilterBody, wfBody);
		}

		return Expression.Lambda<Func<AssetInStatusQueryModel, bool>>(wfBody, fieldParameter);
	}

	/// <summary>
	/// With columns A and B and user ids "5" and "7", this builds (A == "5" || A == "7") || (B ==
	/// "5" || B == "7"). It returns null when either list is null or empty, and the caller then
	/// skips the custom field part.
	/// </summary>
	private static Expression GetCustomFieldConditions(ParameterExpression fieldParameter,
		IEnumerable<string> userIds, IEnumerable<string> customFieldColNames)
	{
		Expression body = null;
		if (userIds.IsNullOrEmpty() || customFieldColNames.IsNullOrEmpty())
		{
			return body;
		}

		foreach (var colName in customFieldColNames)
		{
			var fieldProperty = Expression.Property(fieldParameter, colName);

			Expression<Func<AssetInStatusQueryModel, bool>> finalExpression =
				Expression.Lambda<Func<AssetInStatusQueryModel, bool>>(
					GetFieldInValuesExpression(fieldProperty, userIds), fieldParameter);

			body = body == null
				? finalExpression.Body
				: Expression.OrElse(body, finalExpression.Body);
		}

		return body;
	}

	/// <summary>
	/// With columns A and B, this builds string.IsNullOrEmpty(A) &amp;&amp;
	/// string.IsNullOrEmpty(B). It returns null when there are no columns.
	/// </summary>
	private static Expression GetNullOrEmptyCustomFieldConditions(ParameterExpression fieldParameter,
		IEnumerable<string> customFieldColNames)
	{
		Expression body = null;
		if (customFieldColNames.IsNullOrEmpty())
		{
			return null;
		}

		foreach (var colName in customFieldColNames)
		{
			var fieldProperty = Expression.Property(fieldParameter, colName);

			Expression<Func<AssetInStatusQueryModel, bool>> finalExpression =
				Expression.Lambda<Func<AssetInStatusQueryModel, bool>>(
					Expression.Call(typeof(string), "IsNullOrEmpty", null,
						fieldProperty), fieldParameter);

			body = body == null ? finalExpression.Body : Expression.AndAlso(body, finalExpression.Body);
		}

		return body;
	}

	/// <summary>
	/// This ORs one equality per value, and it returns null for an empty sequence. Expression.Equal
	/// with a string constant requires the property to be typed string.
	/// </summary>
	private static Expression GetFieldInValuesExpression(MemberExpression fieldProperty,
		IEnumerable<string> values)
	{
		Expression expression = null;
		foreach (var value in values)
		{
			var constantExpression = Expression.Constant(value);

			var equalExpression = Expression.Equal(fieldProperty, constantExpression);
			expression = expression == null ? equalExpression : Expression.OrElse(expression, equalExpression);
		}

		return expression;
	}
}
