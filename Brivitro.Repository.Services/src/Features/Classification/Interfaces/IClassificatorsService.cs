/*
 * Read contract for one classificator by id: its title, its PolicyDTO, and statistics grouped by
 * data source type and by object type, plus classification table stats looked up by table id or
 * report id, each taking a cancellation token.
 */
using Brivitro.Persistence.Common.Models;
using Brivitro.Repository.Services.Features.Classification.DTO;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace Brivitro.Repository.Services.Features.Classification.Interfaces
{
    public interface IClassificatorsService
    {
        Task<string> GetClassificatorTitle(int id, CancellationToken ct);

        Task<PolicyDTO> GetClassificator(int id, CancellationToken ct);

        Task<IEnumerable<DTO.Statistics.ClassificationDataSourceTypeStatisticDTO>>
            GetDataSourcesStatistic(int id, CancellationToken ct);

        Task<IEnumerable<DTO.Statistics.ClassificationObjectTypeStatisticDTO>>
            GetObjectTypesStatistic(int id, CancellationToken ct);

        Task<CollectionDTO<ClassificationTableStats>>
            GetClassificatorsByTableId(int tableId, CancellationToken ct);

        Task<CollectionDTO<ClassificationTableStats>>
            GetClassificatorsByReportId(int reportId, CancellationToken ct);

        /// <summary>
        /// Has the same signature as the command service's PutDescription, and unlike the reads
        /// here it takes no cancellation token.
        /// </summary>
        Task PutDescription(int id, string description);
    }
}
