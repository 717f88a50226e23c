/*
 * Command carrying a program id and the custom field collection to store on that program.
 */
using Brivitro.Application.Common.Interfaces.Mediator;
using Brivitro.Public.Models.Public.v1.Features.CustomFields;

namespace Brivitro.Application.Features.Programs.Commands.PutProgramCustomFields;

public sealed record PutProgramCustomFieldsCommand(
    int ProgramId,
    CustomFieldCollection CustomFields) : ICommandRequest;
