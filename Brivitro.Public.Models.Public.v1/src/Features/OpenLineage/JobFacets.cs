/*
 * Holds the job facets read from the JSON keys jobType and sql; either is null when absent.
 */
using System.Text.Json.Serialization;

namespace Brivitro.Public.Models.Public.v1.Features.OpenLineage;

public class JobFacets
{
    [JsonPropertyName("jobType")]
    public JobType JobType { get; set; }

    [JsonPropertyName("sql")]
    public JobSql JobSql { get; set; }
}
