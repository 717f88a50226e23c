/*
 * Changes custom field definitions and the values stored for them. Bulk value writes go straight
 * to the database through ExecuteUpdateAsync, while definition updates are tracked by the unit of
 * work and written by SaveChangesAsync. A type change runs inside one transaction. It updates the
 * definition, then rebuilds or deletes the field's per-object value rows depending on the change
 * type, then saves and commits. During a rebuild, each value is split on commas for multiple-value
 * definitions or kept whole otherwise, then trimmed and cut to 100 characters. Any exception rolls
 * the transaction back and is returned as a failed Result rather than thrown.
 */
using Brivitro.Persistence.Features.CustomFields.Models;
using Brivitro.Persistence.Features.CustomFields.Settings;
using Brivitro.Repository.EntityFrameworkModel.Customization;
using Brivitro.Repository.EntityFrameworkModel.Customization.Interfaces;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.UserContext.Features.User;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Storage;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Options;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Threading;
using System.Threading.Tasks;
using Brivitro.Persistence.Common.Errors;
using Brivitro.Persistence.Common.Models;
using Brivitro.Shared.Enums;

namespace Brivitro.Persistence.Features.CustomFields.Services;

public class CustomFieldUpdateService : ICustomFieldUpdateService
{
    private readonly IBaseCurrentUserService _baseCurrentUserService;
    private readonly IOptions<CustomFieldsConfiguration> _options;
    private readonly ILogger<CustomFieldUpdateService> _logger;
    private readonly IUnitOfWork _unitOfWork;
    /// <summary>
    /// Upper length for each value inserted during a type change; longer values are truncated, not
    /// rejected.
    /// </summary>
    private const int MAX_OPEN_LIST_VALUE_LENGTH = 100;

    public CustomFieldUpdateService(IBaseCurrentUserService baseCurrentUserService, IOptions<CustomFieldsConfiguration> options, ILogger<CustomFieldUpdateService> logger, IUnitOfWork unitOfWork)
    {
        _baseCurrentUserService = baseCurrentUserService;
        _options = options;
        _logger = logger;
        _unitOfWork = unitOfWork;
    }

    /// <summary>
    /// Writes the value into the field's column (field1..field100) of every row the query selects, in the
    /// database; bulk updates bypass SaveChanges, so the modification stamp is set here.
    /// </summary>
    public async Task BulkUpdateCustomFieldValueAsync<T>(IQueryable<T> selectQuery,
        string fieldName, string value, CancellationToken cancellationToken = default) where T : CustomFieldsData, IMetadata
    {
        // The zero-based array index becomes a one-based column name; for example, index 4 gives
        // "Field5".
        var propertyName = "Field" + (CustomFieldsData.GetFieldColumnIndexInArray(fieldName) + 1);
        var login = _baseCurrentUserService.Login;
        // Captured once so every updated row gets the same modification stamp; this is local
        // server time, not UTC.
        var now = DateTime.Now;
        // Runs immediately as a single SQL UPDATE without loading entities, so entities already
        // tracked by a context keep their old values in memory.
        await selectQuery.ExecuteUpdateAsync(setters => setters
            .SetProperty(row => EF.Property<string>(row, propertyName), value)
            .SetProperty(row => EF.Property<string>(row, nameof(IMetadata.ModifiedBy)), login)
            .SetProperty(row => EF.Property<DateTime>(row, nameof(IMetadata.LastModificationDate)), now), cancellationToken);
    }

    /// <summary>
    /// Marks the definition as modified and saves it at once, with no transaction and no change to
    /// stored values.
    /// </summary>
    public async Task UpdateCustomField(Repository.EntityFrameworkModel.Models.CustomFields customField, CancellationToken cancellationToken)
    {
        await _unitOfWork.CustomFieldsRepository.UpdateCustomField(customField);

        await _unitOfWork.SaveChangesAsync(cancellationToken);
    }

    public async Task<Result> UpdateCustomFieldWithTypeChange(
        Repository.EntityFrameworkModel.Models.CustomFields customField,
        CustomFieldChangeTypeEnum.GeneralTypeChangeEnum changeType, CancellationToken cancellationToken = default)
    {
        // Set before the transaction starts, so the bulk delete and insert below run under the
        // configured edit timeout.
        _unitOfWork.SetTimeout(_options?.Value?.EditTimeoutInSeconds);
        // With "using var", the transaction is disposed when the method returns, whether it is
        // committed or rolled back.
        using var transaction = await _unitOfWork.BeginTransactionAsync(cancellationToken);

        try
        {
            await _unitOfWork.CustomFieldsRepository.UpdateCustomField(customField);
            // Two change types rebuild the value rows and NormalToOpenSingleValueDefinition only
            // deletes them; any other change type updates just the definition.
            if (changeType == CustomFieldChangeTypeEnum.GeneralTypeChangeEnum.OpenDefinitonToNormal ||
                changeType == CustomFieldChangeTypeEnum.GeneralTypeChangeEnum.NormalToOpenMultipleValuesDefinition)
            {
                await LoadAndInsertAllCustomFieldValues(customField, changeType, cancellationToken);
            }
            else if(changeType == CustomFieldChangeTypeEnum.GeneralTypeChangeEnum.NormalToOpenSingleValueDefinition)
            {
                await _unitOfWork.CustomFieldsValuesRepository.BulkDeleteCustomFieldObjectValues(customField.CustomFieldId, cancellationToken);
            }

            // Writes the definition update staged by the repository; the commit afterwards makes
            // all steps durable together.
            await _unitOfWork.SaveChangesAsync(cancellationToken);
            await transaction.CommitAsync(cancellationToken);

            return Result.Success();
        }
        catch (Exception exception)
        {
            // The exception is logged and its message is returned under code CF_UPDATE; nothing is
            // rethrown to the caller.
            transaction.Rollback();
            _logger.LogError(exception, "An error while updating Custom Field");
            return Result.Failure(new ApplicationError("CF_UPDATE",
                exception.Message));
        }
    }

    private async Task LoadAndInsertAllCustomFieldValues(
        Repository.EntityFrameworkModel.Models.CustomFields customField, CustomFieldChangeTypeEnum.GeneralTypeChangeEnum changeType,
        CancellationToken cancellationToken)
    {
        // Values are read before the delete below, because they are the source for the rows
        // inserted afterwards.
        var customFieldValues = await _unitOfWork.CustomFieldsValuesRepository.GetCustomFieldValues(customField.FieldName, cancellationToken);

        var singleValues = PrepareSingleValues(changeType, customFieldValues);
        var customFieldId = customField.CustomFieldId;

        // Old rows for this field are removed first, so the inserted set replaces them instead of
        // adding to them.
        await _unitOfWork.CustomFieldsValuesRepository.BulkDeleteCustomFieldObjectValues(customFieldId, cancellationToken);

        await _unitOfWork.CustomFieldsValuesRepository.BulkInsertCustomFieldValues(customFieldId, singleValues, cancellationToken);
    }

    private List<ObjectIdWithValue> PrepareSingleValues(
        CustomFieldChangeTypeEnum.GeneralTypeChangeEnum changeType,
        IEnumerable<ObjectIdWithValue> customFieldValues)
    {
        // For multiple values, "a, b,,c" yields three entries "a", "b" and "c", all for the same
        // object; a null value yields none.
        if (changeType == CustomFieldChangeTypeEnum.GeneralTypeChangeEnum.NormalToOpenMultipleValuesDefinition)
        {
            return customFieldValues.SelectMany(objectWithCfValue => objectWithCfValue.Value?.Split(',', StringSplitOptions.RemoveEmptyEntries | StringSplitOptions.TrimEntries)
                                                 .Select(cfValue =>
                                                   GetSingleValueOfCustomField(objectWithCfValue, cfValue)) ?? Array.Empty<ObjectIdWithValue>()).ToList();
        }

        // Otherwise null or blank values are skipped and each remaining value stays one entry, so
        // "a, b" is kept as "a, b".
        return customFieldValues.Where(obejctWithCfValue => !string.IsNullOrWhiteSpace(obejctWithCfValue.Value))
            .Select(obejctWithCfValue =>
                GetSingleValueOfCustomField(obejctWithCfValue, obejctWithCfValue.Value)).ToList();
    }

    private ObjectIdWithValue GetSingleValueOfCustomField(ObjectIdWithValue objectIdWithValue, string cfValue)
    {
        // Trims, then keeps at most 100 characters; a 150-character value keeps its first 100, and
        // a 40-character one is unchanged.
        var value = cfValue.Trim();
        var maxValueLength = value[..Math.Min(value.Length, MAX_OPEN_LIST_VALUE_LENGTH)];

        return new ObjectIdWithValue(objectIdWithValue.ObjectId, objectIdWithValue.ObjectType, maxValueLength);
    }
}
