/*
 * Builds column DTOs for columns related to a given column, either linked through shared glossary
 * terms or similar by name or title. Both public methods fetch matching rows from the columns
 * repository through the unit of work, then load the data-source list so each column's builder can
 * resolve its parent asset. Results are returned as lazy projections, so the builders run only
 * when the caller enumerates them.
 */
using Brivitro.CommonModels.Models.DataSources;
using Brivitro.Persistence;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.Repository.Services.Features.DatabaseObjects.Columns.DTO;
using Brivitro.Repository.Services.Features.DatabaseObjects.Columns.Builders;
using Brivitro.Repository.Services.Features.GlossaryEntries.Builders;
using Brivitro.Repository.Services.Features.Profiling.DTO;
using Brivitro.Repository.Services.Features.Relationships.Interfaces;
using Brivitro.Repository.Services.JoinDefinitions;
using Sieve.Models;

using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace Brivitro.Repository.Services.SqlServer.Features.Relationships.Services;

public class ColumnRelationshipsService : IColumnRelationshipsService
{
    /// <summary>
    /// Unit of work supplying the columns and data-source repositories used by every method here.
    /// </summary>
    readonly IUnitOfWork _unitOfWork;

    public ColumnRelationshipsService(IUnitOfWork unitOfWork)
    {
        _unitOfWork = unitOfWork;
    }

    public async Task<IEnumerable<LinkedColumnContainer>> GetLinkedColumns(int columnId, SieveModel sieveModel, CancellationToken cancellationToken = default)
    {

        // Each returned element pairs a related column with the glossary term that links it to the
        // source column; the Sieve model is passed straight to the repository.
        var similarElements = await _unitOfWork.ColumnsRepository.GetLinkedColumnsByTermsByIdAsync(columnId, sieveModel, cancellationToken);

        // When nothing is linked, the method returns before the data-source query, so an empty
        // result costs one database call.
        if (!similarElements.Any())
        {

            return [];
        }

        var dataSources = await GetDataSources(cancellationToken);

        // Select is deferred, so the DTO builders run on each enumeration of the returned
        // sequence, against the data-source list captured here.
        return similarElements.Select(similarElement =>
        {

            var column = new ColumnDTOBuilder()
                .SetBaseData(similarElement.Column)
                .SetParentAsset(similarElement.Column, dataSources)
                .Build();

            var term = new GlossaryEntryDTOBuilder()
                .SetBaseData(similarElement.Term)
                .Build();

            return new LinkedColumnContainer
            {
                Column = column,
                Term = term,
            };
        });
    }


    public async Task<IEnumerable<ColumnDTO>> GetSimilarColumnsByNameOrTitle(int columnId, SieveModel sieveModel, CancellationToken cancellationToken = default)
    {
        var similarColumns = await _unitOfWork.ColumnsRepository.GetSimilarColumnsByNameOrTitleByIdAsync(columnId, sieveModel, cancellationToken);
        // Unlike the linked-columns method, this loads the data sources even when no similar
        // columns were found.
        var dataSources = await GetDataSources(cancellationToken);

        return similarColumns.Select(column =>
        {
            return new ColumnDTOBuilder()
                .SetBaseData(column)
                .SetParentAsset(column, dataSources)
                .Build();
        });
    }

    /// <summary>
    /// Shared lookup used by SetParentAsset to resolve each column's parent asset, projected to
    /// SimpleDataSourceModel through the repository's without-permissions list projection.
    /// </summary>
    private Task<IList<SimpleDataSourceModel>> GetDataSources(CancellationToken cancellationToken = default)
        => _unitOfWork.DataSourcesRepository.ProjectToListWithoutPermissionsAsync<SimpleDataSourceModel>(cancellationToken);
}
