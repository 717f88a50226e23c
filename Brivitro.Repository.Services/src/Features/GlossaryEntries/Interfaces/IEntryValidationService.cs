/*
 * Declares entry validation for create DTOs, types and parents. Two helpers take an error key and
 * a form-errors exception from the caller.
 */
using Brivitro.Repository.Services.Features.GlossaryEntries.DTO;
using Brivitro.SharedExceptions;

namespace Brivitro.Repository.Services.Features.GlossaryEntries.Interfaces;

public interface IEntryValidationService
{
    Task Validate(GlossaryEntryCreateDTO input);

    Task ValidateType(int typeId);

    Task ValidateParent(int entryId, int? parentId, int glossaryId);

    /// <summary>
    /// Both helpers receive the errors object, so several checks can gather into one exception.
    /// </summary>
    Task ValidateParentIsChild(int entryId, int? parentId, string errorKey, BrivitroFormErrorsException errors);

    Task ValidateEntry(int? entryId, string errorKey, string message, BrivitroFormErrorsException errors);
}
