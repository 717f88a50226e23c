/*
 * Query for the custom field collection stored on one domain.
 */
using Brivitro.Application.Common.Interfaces.Mediator;
using Brivitro.Persistence.Common.Models;
using Brivitro.Public.Models.Public.v1.Features.CustomFields;

namespace Brivitro.Application.Features.Domains.Queries.GetDomainCustomFields;

public sealed record GetDomainCustomFieldsQuery(int DomainId) : IQueryRequest<CustomFieldCollection>;
