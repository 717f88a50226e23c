/*
 * Contract for writing triggers by id: one custom field or the description. Unlike the procedure
 * writer, it has no title update.
 */
using System.Threading.Tasks;
using Brivitro.Repository.EntityFrameworkModel.Context;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.Repository.Services.Features.DatabaseObjects.Triggers.Interfaces;
using Brivitro.Repository.Services.Interfaces;
using Microsoft.EntityFrameworkCore;

namespace Brivitro.Repository.Services.Features.DatabaseObjects.Triggers.Interfaces;

/// <summary>
/// Implemented by TriggersWriteService (Brivitro.Repository.Services.SqlServer).
/// </summary>
public interface ITriggerWriteService
{
    Task<string[]> UpdateCustomField(int id, string fieldName, string value);
    Task<string> UpdateDescription(int id, string description);
    /// <summary>
    /// Read-only through this interface, which offers no way to set it.
    /// </summary>
    string ObjectClass { get; }
}
