/*
 * Builds the folder-mode version of the container tree query. It plugs two settings into the
 * shared base builder: the expanded-nodes flag is off, and every database row maps onto one fixed
 * "DATABASE" folder labelled "Data Sources". ContainerItemsQueryService.GetFolders groups the
 * built query by GroupBy, ObjectType, OrdinalPosition, IconId and ListName. Database rows from
 * this projection therefore land in a single group, and that group's count is the number of
 * matching databases.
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

public class ContainerFoldersQueryBuilder : BaseContainerItemsQueryBuilder, IContainerFoldersQueryBuilder
{
    public ContainerFoldersQueryBuilder(RepositoryDbContext repositoryContext, ILookupQueryService lookupQueryService, IGlossaryTermsQueryService glossaryTermsQueryService) 
        : base(repositoryContext, lookupQueryService, glossaryTermsQueryService)
    {
    }
    
    /// <summary>
    /// Returns false, while ContainerItemsQueryBuilder returns true. Apart from the projection,
    /// this is the only setting in which the two builders differ.
    /// </summary>
    protected override bool FetchOnlyExpandedNodes => false;

    protected override Expression<Func<Databases, ContainerTreeQueryModel>> GetDataSourceProjection()
    {
        // ObjectType and GroupBy are the same constant rather than the row's Class, so every
        // database falls under one folder key. Title fills both Name and Title.
        return x => new ContainerTreeQueryModel()
        {
            DatabaseId = x.DatabaseId,
            ShowSchema = x.ShowSchema,
            ShowSchemaOverride = x.ShowSchemaOverride,
            ObjectType = Convert.ToString("DATABASE"),
            Status = Convert.ToString((string?)null),
            Source = Convert.ToString((string?)null),
            Subtype = Convert.ToString(x.Type),
            Name = Convert.ToString(x.Title),
            Title = Convert.ToString(x.Title),
            Schema = Convert.ToString((string?)null),
            Id = x.DatabaseId,
            IconId = (int?)null,
            ListName = "Data Sources",
            OrdinalPosition = 0,
            GroupBy = "DATABASE",
            WorkflowStatusId = (int?)null,
            DatabaseType = Convert.ToString((string?)null)
        };
    }
}
