/*
 * Creates a new custom field from a command. The model is mapped to an entity and given a
 * generated code, the next ordinal position and the first unused field name, all derived from one
 * list of existing fields read before the insert. The field is then added and saved, the custom
 * field memory cache is cleared, and the new id is returned.
 */
using AutoMapper;
using Brivitro.Application.Common.Interfaces.Mediator;
using Brivitro.Application.Features.CustomFields.Commands.AddCustomField;
using Brivitro.Application.Features.CustomFields.Errors;
using Brivitro.Persistence.Features.CustomFields.Services;
using Brivitro.Helpers.CustomFields;
using Brivitro.Persistence;
using Brivitro.Persistence.Common.Models;
using Brivitro.Persistence.Features.CustomFields.Cache;
using Brivitro.Persistence.Features.CustomFields.Models;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.Shared.Enums;
using MediatR;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace Brivitro.Application.Features.CustomFields.Commands.AddCustomField;

using CustomFields = Brivitro.Repository.EntityFrameworkModel.Models.CustomFields;

internal sealed class AddCustomFieldCommandHandler : ICommandRequestHandler<AddCustomFieldCommand, AddCustomFieldCommandResponse>
{
    private IUnitOfWork unitOfWork;
    private IMapper mapper;
    private ICustomFieldsMemoryCache customFieldCache;
    public AddCustomFieldCommandHandler(IUnitOfWork unitOfWork, IMapper mapper, ICustomFieldsMemoryCache customFieldCache)
    {
        this.unitOfWork = unitOfWork;
        this.mapper = mapper;
        this.customFieldCache = customFieldCache;
    }

    public async Task<Result<AddCustomFieldCommandResponse>> Handle(AddCustomFieldCommand request, CancellationToken cancellationToken)
    {
        CustomFields customField = await CreateNewCustomFieldFromRequest(request.CustomField, cancellationToken);
        await unitOfWork.CustomFieldsRepository.AddCustomField(customField, cancellationToken);
        await unitOfWork.SaveChangesAsync(cancellationToken);
        // The cache is cleared only after the save, so a reload that the clearing triggers would
        // see the new field.
        customFieldCache.Remove();
        var response = new AddCustomFieldCommandResponse { CustomFieldId = customField.CustomFieldId };
        return Result<AddCustomFieldCommandResponse>.Success(response);
    }

    private async Task<CustomFields> CreateNewCustomFieldFromRequest(CustomFieldCommandModel cfModel, CancellationToken cancellationToken)
    {
        CustomFields customField = mapper.Map<CustomFields>(cfModel);
        var customFields = await this.unitOfWork.CustomFieldsRepository.GetCustomFields(cancellationToken);
        customField.Code = CustomFieldsCodeGenerator.GenerateCode(customField.Title, customFields);

        // Positions start at 1. With no fields, DefaultIfEmpty(0) gives 0 + 1 = 1; with existing
        // positions 1, 2 and 5, the new field gets 6.
        var ordinalPosition = customFields.Select(cf => cf.OrdinalPosition).DefaultIfEmpty(0).Max() + 1;
        customField.OrdinalPosition = ordinalPosition;
        try
        {
            customField.FieldName = GetFirstOrDefaultNotUsedFieldName(customFields);  
        }
        catch
        {
            // Any failure while picking a field name, such as First finding no unused name, comes
            // out as a plain exception carrying the too-many-custom-fields description.
            throw new System.Exception(CustomFieldErrors.tooManyCFs.Description);
        }
        if (CustomFieldTypeEnum.IsTagType(cfModel.TypeEnum))
        {
            // Tag-type fields always get the fixed TAGS format, replacing whatever format the
            // mapping produced.
            customField.Format = "TAGS";
        }
        return customField;
    }
    private static string GetFirstOrDefaultNotUsedFieldName(System.Collections.Generic.IList<CustomFields> existingCustomFields)
    {
        // Except keeps the order of AllCustomFieldNames, so the earliest unused name wins; if the
        // first two names are taken, the third is returned.
        return CustomFieldNames.AllCustomFieldNames.Except(existingCustomFields.Select(x => x.FieldName)).First();
    }
}
