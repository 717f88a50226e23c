/*
 * Contract for writing lookups: the IWritableDatabaseObjectService members plus custom-field,
 * description and title updates by id, and a read-only object class.
 */
using Brivitro.Repository.Services.Interfaces.Base;
using Brivitro.Repository.EntityFrameworkModel.Context;
using Brivitro.Repository.Services.Features.Following.Interfaces;
using Brivitro.Repository.Services.Features.Lookups.Interfaces;
using Brivitro.Shared.Enums;
using Microsoft.EntityFrameworkCore;

namespace Brivitro.Repository.Services.Features.Lookups.Interfaces;

/// <summary>
/// Implemented by LookupWriteService (Brivitro.Repository.Services.SqlServer).
/// </summary>
public interface ILookupWriteService : IWritableDatabaseObjectService
{
    Task<string[]> UpdateCustomField(int id, string fieldName, string value);
    Task<string> UpdateDescription(int id, string description);
    Task<string> UpdateTitle(int id, string title);
    /// <summary>
    /// The lookup value writer has the same four members; only this contract's base sets the two
    /// apart.
    /// </summary>
    string ObjectClass { get; }
}
