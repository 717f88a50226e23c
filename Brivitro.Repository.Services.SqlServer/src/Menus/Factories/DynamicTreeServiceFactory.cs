/*
 * Picks the menu tree service for a tree type and passes each one the database context,
 * current-user service and unit of work it was given. It builds a new service on every call and
 * keeps no state of its own.
 */
using Brivitro.Application.Features.Menus.Enums;
using Brivitro.Persistence;
using Brivitro.Repository.EntityFrameworkModel.Context;
using Brivitro.Repository.Services.Features.Menus.Interfaces;
using Brivitro.Repository.Services.Settings;
using Brivitro.Repository.Services.SqlServer.Features.Menus.DataDictionary.Services;
using Brivitro.Repository.Services.SqlServer.Features.Menus.Reporting.Services;
using System;

namespace Brivitro.Repository.Services.SqlServer.Features.Menus.Factories;
public static class DynamicTreeServiceFactory
{
	public static IDynamicMenuTreeService Get(RepositoryDbContext repositoryContext, MenuTreeType optimizedTreeEnum,
        ICurrentUserService currentUserService, IUnitOfWork unitOfWork)
	{
        // Only DataDictionary and Reporting are mapped. Any other MenuTreeType, Glossaries
        // included, falls to the discard arm and throws NotSupportedException.
        return optimizedTreeEnum switch
        {
            MenuTreeType.DataDictionary => new DataDictionaryMenuTreeService(repositoryContext, currentUserService, unitOfWork),
            MenuTreeType.Reporting => new ReportingMenuTreeService(repositoryContext, currentUserService, unitOfWork),
            _ => throw new NotSupportedException()
        };
    }
}
