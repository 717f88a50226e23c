using System.Linq.Expressions;
using Brivitro.Application.Common.Tools;
using Brivitro.Application.Features.CustomFields.Builders;
using Brivitro.Application.Features.CustomFields.Extensions;
using Brivitro.Application.Features.CustomFields.Models;
using Brivitro.Persistence.Features.CustomFields.Models;
using Brivitro.Repository.EntityFrameworkModel.Context;
using Brivitro.Repository.EntityFrameworkModel.Customization;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.Repository.Services.Features.CustomFields.Extensions;
using Brivitro.Repository.Services.Features.CustomFields.Interfaces;
using Brivitro.Repository.Services.JoinDefinitions;
using Brivitro.Shared.Enums;
using Microsoft.EntityFrameworkCore;

namespace Brivitro.Repository.Services.SqlServer.Services;

/// <summary>
/// Base of the object services that carry custom fields: the definitions visible for the object
/// type (a subclass narrows them with GetVisibilityPredicate) and the values of one object
/// (a subclass loads its row with GetCustomFieldsData).
/// </summary>
public abstract class ObjectCustomFieldsService : BaseService, IObjectCustomFields
{
    protected ObjectCustomFieldsService(RepositoryDbContext repositoryContext) : base(repositoryContext)
    {
    }

    /// <summary>
    /// The field1..field100 values of the object with the given id.
    /// </summary>
    protected abstract Task<CustomFieldsData> GetCustomFieldsData(int id, SharedObjectTypeEnum.ObjectType objectType);

    /// <summary>
    /// Which definitions the object type shows; every definition unless a subclass narrows it.
    /// </summary>
    protected virtual Expression<Func<CustomFields, bool>> GetVisibilityPredicate() => _ => true;

    /// <summary>
    /// Whether classification custom fields belong to the object type; they do not unless a
    /// subclass says so.
    /// </summary>
    protected virtual bool ClassificationCustomFieldsCondition() => false;

    /// <summary>
    /// The visible definitions in their ordinal order, classification fields only where the
    /// object type takes them.
    /// </summary>
    protected Task<List<CustomFields>> GetAllCustomFields(CancellationToken cancellationToken = default)
        => GetDefinitionsQuery(ClassificationCustomFieldsCondition()).ToListAsync(cancellationToken);

    protected IEnumerable<CustomFieldDefinitionDTO> MapToDTO(IEnumerable<CustomFields> definitions)
        => definitions.SelectDTO().ToList();

    public async Task<IEnumerable<CustomFieldDTO>> GetCustomFields(int id, SharedObjectTypeEnum.ObjectType objectType,
        bool hasClassificationViewPermission = false)
    {
        var data = await GetCustomFieldsData(id, objectType);
        var definitions = await GetDefinitionsQuery(ClassificationCustomFieldsCondition() && hasClassificationViewPermission)
            .ToListAsync();

        return definitions
            .Select(definition => new CustomFieldDTOBuilder().BuildWithDefinition(
                CustomFieldsExtensions.GetCustomFieldValue(data?.GetField(definition.FieldName), definition), definition))
            .ToList();
    }

    /// <summary>
    /// CustomFieldClass loads each definition's class, DefinitionValues the values users have
    /// stored; a report narrows the definitions to those visible for reports. The object id
    /// names no narrowing of its own beyond the object type's visibility.
    /// </summary>
    public async Task<IEnumerable<CustomFieldDefinitionDTO>> GetCustomFieldsDefinitions(
        CustomFieldDefinitionJoinsEnum.CustomFieldDefinitionJoins[] join = null,
        int? objectId = null, bool isReport = false, CancellationToken cancellationToken = default)
    {
        var query = GetDefinitionsQuery(ClassificationCustomFieldsCondition());
        if (join?.Contains(CustomFieldDefinitionJoinsEnum.CustomFieldDefinitionJoins.CustomFieldClass) == true)
        {
            query = query.Include(x => x.CustomFieldClass);
        }
        if (join?.Contains(CustomFieldDefinitionJoinsEnum.CustomFieldDefinitionJoins.DefinitionValues) == true)
        {
            query = query.Include(x => x.CustomFieldsValues);
        }
        if (isReport)
        {
            query = query.Where(x => x.ReportVisibility == true);
        }

        return MapToDTO(await query.ToListAsync(cancellationToken));
    }

    private IQueryable<CustomFields> GetDefinitionsQuery(bool withClassificationFields)
    {
        var query = RepositoryContext.CustomFields.Where(GetVisibilityPredicate());
        if (!withClassificationFields)
        {
            query = query.Where(x => x.CustomFieldClass == null
                || x.CustomFieldClass.Code != DictionaryValues.CLASSIFICATION_CUSTOM_FIELD_CLASS);
        }
        return query.OrderBy(x => x.OrdinalPosition);
    }
}
