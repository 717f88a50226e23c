/*
 * Contract for writing procedures by id. It adds custom-field, description and title updates and
 * an object class to the writable database object contract.
 */
using Brivitro.Repository.Services.Interfaces.Base;
using Brivitro.Repository.EntityFrameworkModel.Context;
using Brivitro.Repository.EntityFrameworkModel.Customization.Interfaces;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.Repository.Services.Features.Following.Interfaces;
using Brivitro.Repository.Services.Features.DatabaseObjects.Procedures.Interfaces;
using Microsoft.EntityFrameworkCore;

namespace Brivitro.Repository.Services.Features.DatabaseObjects.Procedures.Interfaces;

/// <summary>
/// Implemented by ProceduresEntityWriteService (Brivitro.Repository.Services.SqlServer).
/// </summary>
public interface IProceduresEntityWriteService : IWritableDatabaseObjectService
{
    /// <summary>
    /// Through this interface SetObjectClass is the only way to change ObjectClass, whose property
    /// here has only a getter.
    /// </summary>
    void SetObjectClass(string objectClass);
    Task<string[]> UpdateCustomField(int id, string fieldName, string value);
    Task<string> UpdateDescription(int id, string description);
    Task<string> UpdateTitle(int id, string title);
    string ObjectClass { get; }
}
