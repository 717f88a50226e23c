/*
 * Deletes a custom field and its related data inside one database transaction, and reports the
 * outcome as a Result rather than throwing. It applies the configured delete timeout, begins a
 * transaction, runs the repository deletes, then saves and commits. Any exception rolls the
 * transaction back, is logged, and becomes a failure with code CF_DELETE and the exception
 * message.
 */
using Brivitro.Persistence.Common.Errors;
using Brivitro.Persistence.Common.Models;
using Brivitro.Persistence.Features.CustomFields.Settings;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Options;

namespace Brivitro.Persistence.Features.CustomFields.Services;
using CustomFields = Brivitro.Repository.EntityFrameworkModel.Models.CustomFields;

public class CustomFieldDeleteService : ICustomFieldDeleteService
{
    private readonly IUnitOfWork _unitOfWork;
    private readonly ILogger<CustomFieldDeleteService> _logger;
    private readonly IOptions<CustomFieldsConfiguration> _options;

    public CustomFieldDeleteService(IUnitOfWork unitOfWork, ILogger<CustomFieldDeleteService> logger, IOptions<CustomFieldsConfiguration> options)
    {
        _unitOfWork = unitOfWork;
        _logger = logger;
        _options = options;
    }
    
    public async Task<Result> DeleteCustomField(CustomFields customField, CancellationToken cancellationToken)
    {
        // Yields null when the options or their Value are missing; otherwise it yields the
        // configured seconds, which is zero if the setting was never bound because the property is
        // a plain int.
        _unitOfWork.SetTimeout(_options?.Value?.DeleteTimeoutInSeconds);
        using var transaction = await _unitOfWork.BeginTransactionAsync(cancellationToken);
        try
        {
            
            // Field values are removed by FieldName, while the later steps go by CustomFieldId.
            await _unitOfWork.CustomFieldsValuesRepository.BulkDeleteCustomFieldValuesData(
                customField.FieldName,
                cancellationToken);
            
            await _unitOfWork.CustomFieldsRepository.DeleteDocumentationCustomFieldByFieldId(
                customField.CustomFieldId,
                cancellationToken);
            await _unitOfWork.CustomFieldsRepository.DeleteCustomField(customField.CustomFieldId);
            await _unitOfWork.CustomFieldsValuesRepository.BulkDeleteCustomFieldObjectValues(
                customField.CustomFieldId,
                cancellationToken);
            // Flushes pending changes inside the transaction before the commit, so the repository
            // work commits or rolls back as one unit.
            await _unitOfWork.SaveChangesAsync(cancellationToken);
            await transaction.CommitAsync(cancellationToken);

            return Result.Success();
        }
        catch (Exception e)
        {
            // The using declaration disposes the transaction after this returns.
            transaction.Rollback();
            _logger.LogError(e, "An error while deleting Custom Field");
            return Result.Failure(new ApplicationError("CF_DELETE", e.Message));
        }
    }
}
