/*
 * Contract for writing lookup values by id: one custom field, the description or the title, plus a
 * read-only object class.
 */
using Brivitro.Repository.EntityFrameworkModel.Context;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.Repository.Services.Features.Following.Interfaces;
using Brivitro.Repository.Services.Features.Lookups.Interfaces;
using Brivitro.Shared.Enums;
using Microsoft.EntityFrameworkCore;

namespace Brivitro.Repository.Services.Features.Lookups.Interfaces;

/// <summary>
/// Implemented by LookupValueWriteService (Brivitro.Repository.Services.SqlServer).
/// </summary>
public interface ILookupValueWriteService
{
    Task<string[]> UpdateCustomField(int id, string fieldName, string value);
    Task<string> UpdateDescription(int id, string description);
    Task<string> UpdateTitle(int id, string title);
    /// <summary>
    /// Read-only here. Unlike the lookup writer, this contract does not extend
    /// IWritableDatabaseObjectService.
    /// </summary>
    string ObjectClass { get; }
}
