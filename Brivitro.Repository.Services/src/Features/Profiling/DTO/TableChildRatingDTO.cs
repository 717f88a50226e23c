/*
 * Describes one child item of a table: its id, name, path and rating, plus value-name pairs for
 * type, status, source and container type.
 */
using Brivitro.Persistence.Common.Models;
using Brivitro.Repository.Services.Features.Feedback.DTO;

namespace Brivitro.Repository.Services.Features.Profiling.DTO;

public class TableChildRatingDTO
{
    public int Id { get; set; }
    public ValueNameDTO Type { get; set; }
    public string DisplayName { get; set; }
    public string Path { get; set; }
    public ValueNameDTO Status { get; set; }
    public ValueNameDTO Source { get; set; }
    public ValueNameDTO ContainerType { get; set; }
    public RatingDTO Rating { get; set; }
}
