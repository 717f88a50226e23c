/*
 * A directed link between two child objects, each carrying its parent.
 */
using Brivitro.Repository.EntityFrameworkModel.QueryMappings.Portal;

namespace Brivitro.Application.Features.DataLineage.Models.DataSourceLineage;

public record DataLineageLinkedObjects(DataLineageLinkedObject From, DataLineageLinkedObject To);
