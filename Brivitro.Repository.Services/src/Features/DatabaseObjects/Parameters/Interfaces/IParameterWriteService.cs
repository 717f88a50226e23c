/*
 * Contract for changing a parameter found by its integer id: one custom field at a time, or its
 * description.
 */
using Brivitro.Repository.EntityFrameworkModel.Context;
using Brivitro.Repository.EntityFrameworkModel.Customization.Interfaces;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.Repository.Services.Features.DatabaseObjects.Parameters.Interfaces;
using Brivitro.Repository.Services.Interfaces;
using Microsoft.EntityFrameworkCore;

namespace Brivitro.Repository.Services.Features.DatabaseObjects.Parameters.Interfaces;

/// <summary>
/// Implemented by ParametersWriteService (Brivitro.Repository.Services.SqlServer).
/// </summary>
public interface IParameterWriteService
{
    /// <summary>
    /// The field is chosen by its name rather than an id, and the new value is given as a string.
    /// </summary>
    Task<string[]> UpdateCustomField(int id, string fieldName, string value);
    Task<string> UpdateDescription(int id, string description);
}
