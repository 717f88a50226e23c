/*
 * Builds the item-mode version of the container tree query for the shared base builder. It asks
 * for expanded nodes only and maps each database row to its own tree item.
 * ContainerItemsQueryService.GetItems takes the result, then filters it, sorts it by display name
 * and pages it. Each database therefore shows up as its own entry instead of being counted into a
 * folder.
 */
using System;
using System.Linq.Expressions;
using Brivitro.Application.Features.Workflows.Interfaces.Queries;
using Brivitro.Persistence.Features.Lookups;
using Brivitro.Repository.EntityFrameworkModel.Context;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.Repository.EntityFrameworkModel.QueryMappings;
using Brivitro.Repository.Services.Features.Menus.Domains.Interfaces;
using Brivitro.Repository.Services.Features.Menus.Enums;
using Brivitro.Repository.Services.Parameters;

namespace Brivitro.Repository.Services.SqlServer.Features.Menus.Domains;
using Databases = Brivitro.Repository.EntityFrameworkModel.Models.Databases;

public class ContainerItemsQueryBuilder : BaseContainerItemsQueryBuilder, IContainerItemsQueryBuilder
{
    public ContainerItemsQueryBuilder(RepositoryDbContext repositoryContext, ILookupQueryService lookupQueryService, IGlossaryTermsQueryService glossaryTermsQueryService) 
        : base(repositoryContext, lookupQueryService, glossaryTermsQueryService)
    {
    }
    
    /// <summary>
    /// True here and false in ContainerFoldersQueryBuilder; the base builder reads the flag when it
    /// builds the query.
    /// </summary>
    protected override bool FetchOnlyExpandedNodes => true;

    protected override Expression<Func<Databases, ContainerTreeQueryModel>> GetDataSourceProjection()
    {
        // Unlike the folder projection, the database's own Class becomes both ObjectType and
        // GroupBy, and ListName stays null. The lambda is returned as an expression tree, so the
        // query provider translates these conversions as part of the query instead of running them
        // per row.
        return x => new ContainerTreeQueryModel()
        {
            DatabaseId = x.DatabaseId,
            ShowSchema = x.ShowSchema,
            ShowSchemaOverride = x.ShowSchemaOverride,
            ObjectType = Convert.ToString(x.Class),
            Status = Convert.ToString((string?)null),
            Source = Convert.ToString((string?)null),
            Subtype = Convert.ToString(x.Type),
            Name = Convert.ToString(x.Title),
            Title = Convert.ToString(x.Title),
            Schema = Convert.ToString((string?)null),
            Id = x.DatabaseId,
            IconId = (int?)null,
            ListName = Convert.ToString((string?)null),
            OrdinalPosition = 0,
            GroupBy = Convert.ToString(x.Class),
            WorkflowStatusId = (int?)null,
            DatabaseType = Convert.ToString((string?)null)
        };
    }
}
