/*
 * A command carrying one target object, identified by its id and type, and a collection of named
 * custom field values to write to it.
 */
using Brivitro.Application.Common.Interfaces.Mediator;
using Brivitro.Public.Models.Public.v1.Features.CustomFields;
using Brivitro.Repository.EntityFrameworkModel.QueryMappings.Portal;

namespace Brivitro.Application.Features.CustomFieldValues.Command.MultipleCustomFieldValuesUpdate;

public sealed record MultipleCustomFieldValuesUpdateCommand(
    ObjectIdWithType ObjectIdWithType,
    CustomFieldCollection CustomFieldCollection) : ICommandRequest;
