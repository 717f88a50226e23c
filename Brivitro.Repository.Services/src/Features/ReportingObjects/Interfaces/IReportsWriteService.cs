/*
 * Declares the write operations for reporting objects. The object class is set on its own, and
 * title, description and custom-field updates are then made by object id.
 */
using Brivitro.Repository.Services.Interfaces.Base;
using System;
using System.Threading.Tasks;
using Brivitro.Repository.EntityFrameworkModel.Context;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.Repository.Services.Features.Following.Interfaces;
using Brivitro.Repository.Services.Features.ReportingObjects.Interfaces;
using Brivitro.Repository.Services.Interfaces;
using Microsoft.EntityFrameworkCore;

namespace Brivitro.Repository.Services.Features.ReportingObjects.Interfaces;

/// <summary>
/// Implemented by ReportsWriteService (Brivitro.Repository.Services.SqlServer).
/// </summary>
public interface IReportsWriteService : IWritableDatabaseObjectService
{
    /// <summary>
    /// The update methods below take only an id, so the class they work on is supplied through this
    /// call rather than with each update.
    /// </summary>
    void SetObjectClass(string objectClass);
    Task<string[]> UpdateCustomField(int id, string fieldName, string value);
    Task<string> UpdateDescription(int id, string description);
    Task<string> UpdateTitle(int id, string title);
    string ObjectClass { get; }
}
