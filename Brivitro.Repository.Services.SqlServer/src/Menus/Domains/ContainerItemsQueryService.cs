/*
 * Runs the two container tree queries. The items builder's query becomes one page of tree rows.
 * The folders builder's query becomes a list of folder headings, each with a count of its rows.
 * Both methods take the same links and tree parameters and apply the same filter. If a builder
 * returns a null query, the method returns an empty result without querying. Filtering, grouping,
 * ordering and paging are composed onto the builder's query and only execute together at
 * ToListAsync.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Brivitro.Repository.EntityFrameworkModel.Context;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.Repository.EntityFrameworkModel.Models.Query;
using Brivitro.Repository.EntityFrameworkModel.QueryMappings;
using Brivitro.Repository.Services.Extensions;
using Brivitro.Repository.Services.Features.DatabaseObjects.BaseDatabaseObject.Extensions;
using Brivitro.Repository.Services.Features.Menus;
using Brivitro.Repository.Services.Features.Menus.Domains.Interfaces;
using Brivitro.Repository.Services.Features.Menus.DTO;
using Brivitro.Repository.Services.Features.Menus.Enums;
using Brivitro.Repository.Services.SqlServer.Extensions;
using Brivitro.Repository.Services.SqlServer.Services;
using Microsoft.EntityFrameworkCore;

namespace Brivitro.Repository.Services.SqlServer.Features.Menus.Domains;

public class ContainerItemsQueryService : BaseService, IContainerItemsQueryService
{
    /// <summary>
    /// Declared as the base builder interface because GetItems calls only Build on it.
    /// </summary>
    private readonly IBaseContainerItemsQueryBuilder containerItemsQueryBuilder;
    private readonly IContainerFoldersQueryBuilder containerFoldersQueryBuilder;
    public ContainerItemsQueryService(RepositoryDbContext repositoryContext, IContainerItemsQueryBuilder containerItemsQueryBuilder, IContainerFoldersQueryBuilder containerFoldersQueryBuilder) : base(repositoryContext)
    {
        this.containerItemsQueryBuilder = containerItemsQueryBuilder;
        this.containerFoldersQueryBuilder = containerFoldersQueryBuilder;
    }
    
    public async Task<List<ContainerTreeQueryModel>> GetItems(IEnumerable<ContainerLink> links, ContainerTreeParameters treeParameters, CancellationToken ct = default)
    {
        IQueryable<ContainerTreeQueryModel>? itemsTreeQuery = await containerItemsQueryBuilder.Build(links, treeParameters, ct);

        if (itemsTreeQuery is null)
        {
            return new List<ContainerTreeQueryModel>();
        }

        // Ordering comes before LimitAndOffset so that each page is cut from a fixed display-name
        // order. Paging an unordered query could repeat or skip rows between pages.
        return await itemsTreeQuery
            .QueryFilters(treeParameters.Filter)
            .OrderByDisplayName()
            .LimitAndOffset(treeParameters)
            .ToListAsync(ct);
    }

    public async Task<IEnumerable<ContainerFolderData>> GetFolders(IEnumerable<ContainerLink> links, ContainerTreeParameters treeParameters, CancellationToken ct = default)
    {
        IQueryable<ContainerTreeQueryModel>? itemsTreeQuery = await containerFoldersQueryBuilder.Build(links, treeParameters, ct);   

        if (itemsTreeQuery is null)
        {
            return Enumerable.Empty<ContainerFolderData>();
        }
        
        // The filter is applied before grouping, so folder counts include only rows that pass it.
        // Unlike GetItems, no paging is applied here.
        IQueryable<ContainerTreeQueryModel> baseQuery = itemsTreeQuery.QueryFilters(treeParameters.Filter);

        // Rows that share all five key values form one folder. For example, three database rows
        // from ContainerFoldersQueryBuilder give one entry with ObjectType "DATABASE", ListName
        // "Data Sources" and Count 3. A null IconId is reported as 0.
        return await baseQuery.GroupBy(x => new
            {
                x.GroupBy,
                x.ObjectType,
                x.OrdinalPosition,
                x.IconId,
                x.ListName,
            })
            .Select(gr => new ContainerFolderData
            {
                ObjectType = gr.Key.ObjectType,
                ObjectSubType = gr.Key.GroupBy,
                IconId = gr.Key.IconId ?? 0,
                ListName = gr.Key.ListName,
                Sort = gr.Key.OrdinalPosition,
                Count = gr.Count()
            })
            .OrderBy(x => x.Sort)
            .ToListAsync(ct);
    }
}
