/*
 * Contract for changing custom fields in three ways: a bulk write of one value over a
 * caller-supplied query, an update that also changes the field's general type and returns a
 * Result, and a plain update.
 */
using Brivitro.Persistence.Common.Models;
using Brivitro.Repository.EntityFrameworkModel.Customization;
using Brivitro.Repository.EntityFrameworkModel.Customization.Interfaces;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.Shared.Enums;

namespace Brivitro.Persistence.Features.CustomFields.Services;

public interface ICustomFieldUpdateService
{
    /// <summary>
    /// T must be both CustomFieldsData and IMetadata, so the query ranges only over rows that carry
    /// both. fieldName and value say which field to set and to what.
    /// </summary>
    Task BulkUpdateCustomFieldValueAsync<T>(IQueryable<T> selectQuery,
        string fieldName, string value, CancellationToken cancellationToken = default) where T : CustomFieldsData, IMetadata;
    Task<Result> UpdateCustomFieldWithTypeChange(Repository.EntityFrameworkModel.Models.CustomFields customField, CustomFieldChangeTypeEnum.GeneralTypeChangeEnum changeType, 
        CancellationToken cancellationToken = default);
    Task UpdateCustomField(Repository.EntityFrameworkModel.Models.CustomFields customField, CancellationToken cancellationToken = default);
}
