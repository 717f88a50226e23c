/*
 * Splits links into valid and invalid ones by checking that each linked object exists. Links whose
 * type support fails the optional predicate are rejected first. The rest are grouped by a main
 * object type, and each group's ids go to the validation service that the factory returns for that
 * type. Links whose ObjectId is not among the returned ids move from the valid set to the invalid
 * set, and both sets form the result.
 */
using Brivitro.Repository.EntityFrameworkModel.Customization.Interfaces;
using Brivitro.Repository.Services.Features.LinkedAssets.Interfaces;
using Brivitro.Repository.Services.Features.LinkedAssets.Models;
using Brivitro.Repository.Services.Interfaces.Validation;
using static Brivitro.Shared.Enums.SharedObjectTypeEnum;
using Brivitro.Shared.ObjectTypesSupport;
using Brivitro.Shared.ObjectTypesSupport.ObjectTypes;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Brivitro.Application.Common.ObjectTypesSupport;

namespace Brivitro.Repository.Services.SqlServer.Features.LinkedAssets.Validation
{
	public class LinksValidationService : ILinksValidationService
	{
		private readonly IObjectValidationServiceFactory objectValidationServiceFactory;

		public LinksValidationService(IObjectValidationServiceFactory objectValidationServiceFactory)
		{
			this.objectValidationServiceFactory = objectValidationServiceFactory;
		}

		public async Task<LinksValidationResult> ValidateLinks(IEnumerable<ILink> objectsToLink, Func<IObjectTypeSupportShared, bool> supportPredicate = null)
		{
			List<ILink> invalidLinks = new List<ILink>();
			// Every link starts as valid; links rejected by the predicate, then links found missing
			// group by group, are removed.
			IEnumerable<ILink> validLinks = new List<ILink>(objectsToLink);

			Dictionary<ObjectType, List<ILink>> linkGrouppedByObjectType = new Dictionary<ObjectType, List<ILink>>();
			GroupLinksByObjectType(objectsToLink, linkGrouppedByObjectType, invalidLinks, supportPredicate);
			if (invalidLinks.Any())
			{
				// ToList takes a copy, so later additions to invalidLinks do not reach this
				// deferred Except.
				validLinks = validLinks.Except(invalidLinks.ToList());
			}

			foreach (var group in linkGrouppedByObjectType)
			{
				var ids = group.Value.Select(x => x.ObjectId);
				// Grouping means one Exists call per main object type; the ids it returns are
				// treated as the objects that exist.
				var existingIds = await objectValidationServiceFactory.Get(group.Key).Exists(ids);

				// Picks the group's links whose ObjectId is missing from the returned ids,
				// comparing by id rather than by link.
				var notExistingLinks = group.Value.ExceptBy(existingIds, x => x.ObjectId);
				if (notExistingLinks.Any())
				{
					invalidLinks.AddRange(notExistingLinks);
					validLinks = validLinks.Except(notExistingLinks);
				}
			}

			return new LinksValidationResult(validLinks, invalidLinks);
		}

		private static void GroupLinksByObjectType(IEnumerable<ILink> objectsToLink, Dictionary<ObjectType, List<ILink>> linkGrouppedByObjectType, List<ILink> invalidLinks, Func<IObjectTypeSupportShared, bool> supportPredicate = null)
		{
			foreach (var linkToValidate in objectsToLink)
			{
				var validatedObjectTypeSupport = ObjectTypeHandler.GetByStringObjectType(linkToValidate.ObjectType, true);

				// With no predicate, every link goes on to grouping. A link that fails the
				// predicate is never grouped, so it is never checked for existence.
				if (supportPredicate != null && !supportPredicate(validatedObjectTypeSupport))
				{
					invalidLinks.Add(linkToValidate);
				}
				else
				{
					var objectType = GetMainObjectType(validatedObjectTypeSupport);

					if (linkGrouppedByObjectType.ContainsKey(objectType))
					{
						linkGrouppedByObjectType[objectType].Add(linkToValidate);
					}
					else
					{
						linkGrouppedByObjectType.Add(objectType, new List<ILink> { linkToValidate });
					}
				}
			}
		}

		/// <summary>
		/// Collapses table-like, procedure-like and report-like support types onto Table, Procedure
		/// and Report so they share one group and one existence check. Any other type keeps its own
		/// ObjectType. Arms are tried in order, so an object matching an earlier pattern takes that
		/// arm's result.
		/// </summary>
		private static ObjectType GetMainObjectType(IObjectTypeSupportShared objectTypeSupport)
		{
			return objectTypeSupport switch
			{
				TableLikeObjectTypeSupportShared _ => ObjectType.Table,
				ProcedureLikeObjectTypeSupportShared _ => ObjectType.Procedure,
				ReportLikeObjectTypeSupportShared _ => ObjectType.Report,
				_ when objectTypeSupport.ObjectType == ObjectType.View => ObjectType.View,
				_ => objectTypeSupport.ObjectType
			};
		}
	}
}
