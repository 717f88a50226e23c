/*
 * Requests the custom fields of one report, identified by ReportId, returning a
 * CustomFieldCollection through the mediator.
 */
using Brivitro.Application.Common.Interfaces.Mediator;
using Brivitro.Persistence.Common.Models;
using Brivitro.Public.Models.Public.v1.Features.CustomFields;

namespace Brivitro.Application.Features.Reports.Queries.GetReportCustomFields
{
    public sealed record GetReportCustomFieldsQuery(int ReportId) :
        IQueryRequest<CustomFieldCollection>;
}
