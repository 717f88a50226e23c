/*
 * Applies an edit to a stored custom field. The handler loads the entity, classifies the type
 * transition, overwrites every editable property from the model, and then persists it either
 * directly or through a tracked background job. Which path runs depends on both the transition
 * kind and the caller's rebuild flag. Afterwards the entity is mapped to the response and the
 * custom-field memory cache is cleared, so later reads reload definitions. A missing field ends
 * the request with ObjectNotFoundException rather than a failed Result.
 */
using AutoMapper;
using Brivitro.Application.Common.Exceptions;
using Brivitro.Application.Common.Interfaces.Mediator;
using Brivitro.Persistence;
using Brivitro.Persistence.Common.Models;
using static Brivitro.Shared.Enums.CustomFieldChangeTypeEnum;
using static Brivitro.Shared.Enums.CustomFieldTypeEnum;
using Microsoft.Extensions.DependencyInjection;
using Brivitro.Application.Features.CustomFields.Errors;
using Brivitro.Application.Features.SystemEvents.Services;
using Brivitro.Persistence.Features.CustomFields.Models;
using Brivitro.Persistence.Features.CustomFields.Services;
using Brivitro.Persistence.Features.CustomFields.Cache;

namespace Brivitro.Application.Features.CustomFields.Commands.UpdateCustomField
{
    using Brivitro.Repository.EntityFrameworkModel.Models;

    internal sealed class UpdateCustomFieldCommandHandler : ICommandRequestHandler<UpdateCustomFieldCommand, UpdateCustomFieldCommandResponse>
    {
        private readonly IUnitOfWork _unitOfWork;
        private readonly ICustomFieldUpdateService _customFieldUpdateService;
        private readonly IMapper _mapper;
        private readonly IServiceProvider _services;
        private readonly ICustomFieldsMemoryCache _customFieldCache;
        /// <summary>
        /// Name under which the system event service records the background type-change job.
        /// </summary>
        private const string UPDATE_CF_SYSTEM_EVENT_TRACKING_NAME = "CF update with open type changed";

        public UpdateCustomFieldCommandHandler(IUnitOfWork unitOfWork, ICustomFieldUpdateService customFieldUpdateService, IMapper mapper, IServiceProvider services, ICustomFieldsMemoryCache customFieldCache)
        {
            _unitOfWork = unitOfWork;
            _customFieldUpdateService = customFieldUpdateService;
            _mapper = mapper;
            _services = services;
            _customFieldCache= customFieldCache;
        }
        public async Task<Result<UpdateCustomFieldCommandResponse>> Handle(UpdateCustomFieldCommand request, CancellationToken cancellationToken)
        {
            (CustomFields updatedCustomField, GeneralTypeChangeEnum changeType) = await GetUpdatedCustomField(request.CustomField, cancellationToken);            

            await UpdateCustomField(updatedCustomField, changeType, request.CustomField.RebuildDictionary, cancellationToken);

            var myCustomFieldResponse = _mapper.Map<CustomFieldDefinitionResponse>(updatedCustomField);

            // The cache is cleared on both paths, once the direct save or the start of the
            // background job has returned.
            _customFieldCache.Remove();

            return Result<UpdateCustomFieldCommandResponse>.Success(new UpdateCustomFieldCommandResponse(myCustomFieldResponse));
        }

        private async Task<(CustomFields updatedCustomField, GeneralTypeChangeEnum typeChange)> GetUpdatedCustomField(CustomFieldCommandModel cfModel, CancellationToken cancellationToken)
        {
            // Id is nullable on the model, so this cast relies on the validator's not-null and
            // greater-than-zero rules having run first.
            var customField = await _unitOfWork.CustomFieldsRepository.GetCustomFieldById((int)cfModel.Id, cancellationToken);

            if (customField == null)
            {
                throw new ObjectNotFoundException(CustomFieldErrors.cfNotExists.Description);
            }

            // The stored type must be read before Type is overwritten below. Otherwise the
            // transition would compare the new type with itself and always yield None.
            var existingCFTypeEnum = StringToType(customField.Type);
            var typeChange = GetTypeChangeType(existingCFTypeEnum, cfModel.TypeEnum);

            customField.Title = cfModel.Title;
            customField.Type = cfModel.Type;
            customField.Pinned = cfModel.Pinned;
            customField.Definition = cfModel.Definition;
            customField.Description = cfModel.Description;
            // Tag types always store the fixed format "TAGS", whatever format the caller sent.
            customField.Format = IsTagType(cfModel.TypeEnum) ? "TAGS" : cfModel.Format;
            customField.AreaVisibility = cfModel.Visibilities.AreaVisibility;
            customField.ColumnLineageVisibility = cfModel.Visibilities.ColumnLineageVisibility;
            customField.ColumnVisibility = cfModel.Visibilities.ColumnVisibility;
            customField.DocumentationVisibility = cfModel.Visibilities.DocumentationVisibility;
            customField.DomainVisibility = cfModel.Visibilities.DomainVisibility;
            customField.KeyVisibility = cfModel.Visibilities.KeyVisibility;
            customField.LookupValueVisibility = cfModel.Visibilities.LookupValueVisibility;
            customField.LookupVisibility = cfModel.Visibilities.LookupVisibility;
            customField.ParameterVisibility = cfModel.Visibilities.ParameterVisibility;
            customField.ProcedureVisibility = cfModel.Visibilities.ProcedureVisibility;
            customField.RelationVisibility = cfModel.Visibilities.RelationVisibility;
            customField.ReportVisibility = cfModel.Visibilities.ReportVisibility;
            customField.TableVisibility = cfModel.Visibilities.TableVisibility;
            customField.TermVisibility = cfModel.Visibilities.TermVisibility;
            customField.TriggerVisibility = cfModel.Visibilities.TriggerVisibility;

            return (customField, typeChange);
        }

        /// <summary>
        /// Classifies only crossings of the open-definition boundary. Open to non-open gives
        /// OpenDefinitonToNormal. Non-open to open gives the single-value kind for User and the
        /// multiple-values kind for any other open type. Staying on the same side gives None. For
        /// example, changing a non-open field to User yields NormalToOpenSingleValueDefinition.
        /// </summary>
        private static GeneralTypeChangeEnum GetTypeChangeType(CustomFieldType existingCFTypeEnum, CustomFieldType newTypeEnum)
        {
            var isExistingCFIsOpenCustom = IsOpenDefinitionType(existingCFTypeEnum);
            var isNewCFTypeIsOpenCustom = IsOpenDefinitionType(newTypeEnum);

            if (isExistingCFIsOpenCustom && !isNewCFTypeIsOpenCustom) return GeneralTypeChangeEnum.OpenDefinitonToNormal;

            if (!isExistingCFIsOpenCustom && isNewCFTypeIsOpenCustom) return 
                    newTypeEnum == CustomFieldType.User ? GeneralTypeChangeEnum.NormalToOpenSingleValueDefinition : 
                    GeneralTypeChangeEnum.NormalToOpenMultipleValuesDefinition;

            return GeneralTypeChangeEnum.None;
        }

        /// <summary>
        /// The background rebuild runs only for a real transition when the caller asks for it. With
        /// no transition, or with the rebuild flag false, the entity goes through the plain update
        /// call even if the type crossed the boundary.
        /// </summary>
        private async Task UpdateCustomField(CustomFields updatedCustomField, GeneralTypeChangeEnum changeType, bool doesUserWantRebuild, CancellationToken cancellationToken)
        {
            if (changeType != GeneralTypeChangeEnum.None && doesUserWantRebuild)
            {
                // The returned task is not awaited, so the handler carries on while the
                // type-change update runs. The short delay only yields briefly before returning.
                UpdateCustomFieldWithTypeChangeInBackground(updatedCustomField, changeType);

                await Task.Delay(10);
            }
            else
            {
                await _customFieldUpdateService.UpdateCustomField(updatedCustomField, cancellationToken);
            }
        }

        /// <summary>
        /// Resolves its services from a scope it creates and owns, so the work does not use the
        /// request's scoped instances. It passes CancellationToken.None, so cancelling the request
        /// does not stop the job. The scope is disposed when the system event execution completes.
        /// </summary>
        private async Task UpdateCustomFieldWithTypeChangeInBackground(CustomFields customField, GeneralTypeChangeEnum changeType)
        {     
            using var scope = _services.CreateScope();
            var customFieldUpdateService = scope.ServiceProvider.GetRequiredService<ICustomFieldUpdateService>();
            var systemEventService = scope.ServiceProvider.GetRequiredService<ISystemEventExecutionService>();

            await systemEventService.Execute(
            async (cancellationToken) => await customFieldUpdateService.UpdateCustomFieldWithTypeChange(customField, changeType, cancellationToken),
            UPDATE_CF_SYSTEM_EVENT_TRACKING_NAME,
            CancellationToken.None
            );
        }

    }

}
