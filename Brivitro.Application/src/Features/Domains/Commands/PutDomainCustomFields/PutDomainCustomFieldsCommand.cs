/*
 * Command carrying a domain id and the full custom field collection to store for it.
 */
using Brivitro.Application.Common.Interfaces.Mediator;
using Brivitro.Public.Models.Public.v1.Features.CustomFields;

namespace Brivitro.Application.Features.Domains.Commands.PutDomainCustomFields;

public sealed record PutDomainCustomFieldsCommand(int DomainId, CustomFieldCollection CustomFields) : ICommandRequest;
