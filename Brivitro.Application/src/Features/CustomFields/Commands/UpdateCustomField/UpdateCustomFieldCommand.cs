/*
 * Defines the request to edit an existing custom field and the authorizer that gates it. The
 * handler receives the posted model, and the authorizer's rules are set once in its constructor.
 */
using Brivitro.Application.Common.Interfaces.Mediator;
using Brivitro.Application.Common.MediatorAuthorizer;
using Brivitro.Application.Features.CustomFields.Validators;
using Brivitro.Persistence.Features.CustomFields.Models;
using Brivitro.Persistence.Common.Enums;
using Brivitro.Persistence.Common.Models;
using FluentValidation;
using static Brivitro.Shared.Enums.CustomFieldChangeTypeEnum;
using Brivitro.Application.Common.Exceptions;
using AutoMapper;
using Brivitro.Persistence.Features.CustomFields.Cache;
using Brivitro.Persistence.Features.CustomFields.Services;
using Microsoft.Extensions.DependencyInjection;
using Brivitro.Application.Features.CustomFields.Errors;
using Brivitro.Repository.EntityFrameworkModel.Models;

namespace Brivitro.Application.Features.CustomFields.Commands.UpdateCustomField
{
    /// <summary>
    /// Wraps the edited field model. The handler reads its Id and RebuildDictionary flag, and the
    /// response carries the field as saved.
    /// </summary>
    public record UpdateCustomFieldCommand(CustomFieldUpdateCommandModel CustomField) : ICommandRequest<UpdateCustomFieldCommandResponse>;
    public class UpdateCustomFieldCommandAuthorizer : PermissionAuthorizer<UpdateCustomFieldCommand>
    {
        public UpdateCustomFieldCommandAuthorizer()
        {
            // Editing is gated by the Admin role action, the same one that creation, deletion
            // and pinning use.
            Require().Role(RoleActionType.RoleAction.Admin);
        }
    }
}
