using Brivitro.Application.Common.Interfaces.Mediator;
using Brivitro.Public.Models.Public.v1.Common;
using Brivitro.Public.Models.Public.v1.Features.CustomFields;

namespace Brivitro.Application.Features.DataSets.Queries.GetDataSetCustomFields;

/// <summary>
/// Represents a query to retrieve custom fields for a specific data set.
/// </summary>
public sealed record GetDataSetCustomFieldsQuery(int DataSetId) :
    IQueryRequest<CustomFieldCollection>;
