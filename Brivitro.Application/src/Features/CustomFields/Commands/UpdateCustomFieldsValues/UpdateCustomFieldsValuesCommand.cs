/*
 * Request to set one custom field's value on a single object, identified by object id and type,
 * with the field's type passed alongside.
 */
using Brivitro.Application.Common.Interfaces.Mediator;
using Brivitro.Persistence.Common.Models;
using static Brivitro.Shared.Enums.CustomFieldTypeEnum;

namespace Brivitro.Application.Features.CustomFields.Commands.UpdateCustomFieldsValues
{
    public sealed class UpdateCustomFieldsValuesCommand : ICommandRequest
    {
        /// <summary>
        /// The value is held as a string whatever the field type.
        /// </summary>
        public required string NewValue { get; init; }
        public required int ObjectId { get; init; }
        public required string ObjectType { get; init; }
        public required int CustomFieldDefinitionId { get; init; }

        public required CustomFieldType CustomFieldType { get; init; }
    }
}
