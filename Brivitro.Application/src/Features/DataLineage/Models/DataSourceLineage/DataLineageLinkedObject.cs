/*
 * Pairs a linked object's id and type with those of its parent object.
 */
using Brivitro.Repository.EntityFrameworkModel.QueryMappings.Portal;

namespace Brivitro.Application.Features.DataLineage.Models.DataSourceLineage;

public record DataLineageLinkedObject(ObjectIdWithType Object, ObjectIdWithType Parent);
