/*
 * Produces lineage diagram DTOs at four scopes: an object taken from a query, and a database, an
 * area or a domain, each taken by id with a nullable depth. Every token defaults to new(), the
 * default non-cancelable CancellationToken.
 */
using Brivitro.Repository.Services.Features.DataLineage.ObjectLevel.DTO;
using Brivitro.Repository.Services.Features.DataLineage.ObjectLevel.Models;
using System.Threading;
using System.Threading.Tasks;

namespace Brivitro.Repository.Services.Features.DataLineage.ObjectLevel.Interfaces
{
    public interface IDataLineageService
    {
        Task<DataLineageDiagramDTO> GetObjectDataLineageDiagram(
            GetObjectDataQuery query,
            CancellationToken ct = new());

        Task<DataLineageDiagramDTO> GetDatabseDataLineageDiagram(
            int id,
            int? depth,
            CancellationToken ct = new());

        /// <summary>
        /// The area and domain calls also take includeNestedAreas, which the database call does
        /// not.
        /// </summary>
        Task<DataLineageDiagramDTO> GetAreaDataLineageDiagram(
            int id,
            int? depth,
            bool includeNestedAreas,
            CancellationToken ct = new());

        Task<DataLineageDiagramDTO> GetDomainDataLineageDiagram(
            int id,
            int? depth,
            bool includeNestedAreas,
            CancellationToken ct = new());
    }
}
