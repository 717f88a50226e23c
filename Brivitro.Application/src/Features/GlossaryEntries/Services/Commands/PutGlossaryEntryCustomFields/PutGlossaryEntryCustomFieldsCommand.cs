/*
 * Asks for the custom-field values of one glossary entry, identified by its id, to be set from the
 * given collection. The command returns no value.
 */
using Brivitro.Application.Common.Interfaces.Mediator;
using Brivitro.Public.Models.Public.v1.Features.CustomFields;
using Brivitro.Persistence.Common.Models;

namespace Brivitro.Application.Features.GlossaryEntries.Services.Commands.PutGlossaryEntryCustomFields;

public sealed record PutGlossaryEntryCustomFieldsCommand(
    int GlossaryEntryId,
    CustomFieldCollection CustomFields) : ICommandRequest;
