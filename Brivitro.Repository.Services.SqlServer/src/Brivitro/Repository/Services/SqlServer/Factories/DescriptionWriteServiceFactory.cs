/*
 * Chooses the description write service for an object class string. The class is matched against
 * all registered object types by exact TypeString. A type with description search gets
 * DescriptionWriteService, and one without it gets PlainDescriptionWriteService. The literal
 * classes ENTRY and REPORTING, and RELATION and CONSTRAINT, are routed the same ways, and anything
 * else throws NotImplementedException.
 */
using Brivitro.Application.Common.ObjectTypesSupport;
using Brivitro.Repository.EntityFrameworkModel.Context;
using Brivitro.Repository.Services.Features.ObjectExtendedProperties;
using Brivitro.Repository.Services.Helpers;
using Brivitro.Repository.Services.Interfaces;
using Brivitro.Repository.Services.SqlServer.Services.WriteServices;
using Brivitro.Repository.Services.SqlServer.Services.WriteServices.Interfaces;
using Brivitro.Shared.Enums;
using System;
using System.Linq;
using Brivitro.Shared.ObjectTypesSupport;

namespace Brivitro.Repository.Services.SqlServer.Factories
{
	public static class DescriptionWriteServiceFactory
    {
		public static IDescriptionBaseWriteService Get(string objectClass, RepositoryDbContext context)
        {
			var types = ObjectTypeHandler.GetAll();
			var objectType = types.FirstOrDefault(x => x.TypeString != null && x.TypeString.Equals(objectClass));
			switch (objectClass)
			{
				// Cases are tested in order. A registered "RELATION" type whose
				// HasDescriptionSearch is true therefore gets DescriptionWriteService, while
				// "ENTRY" still gets DescriptionWriteService even when its flag is false. An
				// unregistered class leaves objectType null, so neither guard matches and only the
				// literal labels apply.
				case string when objectType?.HasDescriptionSearch == true:
				case "ENTRY":
				case "REPORTING":
					return new DescriptionWriteService(context);
				case string when objectType?.HasDescriptionSearch == false:
				case "RELATION":
				case "CONSTRAINT":
					return new PlainDescriptionWriteService(context);
				default:
					throw new NotImplementedException(string.Format(System.Globalization.CultureInfo.InvariantCulture,
						"Object class ({0}) is not supported.", objectClass));
			}
        }		
	}
}
