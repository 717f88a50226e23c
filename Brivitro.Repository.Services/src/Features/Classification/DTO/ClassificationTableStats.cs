/*
 * Immutable record pairing a classificator's id, title and display name with the columns it
 * classifies in one table or report.
 */
using Brivitro.Repository.Services.Features.DatabaseObjects.Columns.DTO;

namespace Brivitro.Repository.Services.Features.Classification.DTO
{
    public record ClassificationTableStats(
        int ClassificationId,
        string ClassificationTitle,
        string ClassificationDisplayName,
        IEnumerable<ColumnBasicInfoDTO> ColumnBasicInfoCollection);
}
