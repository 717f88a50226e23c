/*
 * Command replacing a report's custom field values, taking the report id from the route and the
 * field collection from the request body.
 */
namespace Brivitro.Application.Features.Reports.Commands.PutReportCustomFields;

using Brivitro.Application.Common.Interfaces.Mediator;
using Brivitro.Public.Models.Public.v1.Features.CustomFields;
using Microsoft.AspNetCore.Mvc;

public sealed record PutReportCustomFieldsCommand(
    [FromRoute]int ReportId,
    [FromBody]CustomFieldCollection CustomFields) : ICommandRequest;
