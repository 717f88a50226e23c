/*
 * Reads custom field definitions, either all of them or those matching a type string, and an array
 * of string values for an id; only the values call takes a cancellation token.
 */
using Brivitro.Persistence.Features.CustomFields.Models;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace Brivitro.Repository.Services.Features.CustomFields.Interfaces
{
    public interface ICustomFieldsDefinitionsService
    {
        Task<IEnumerable<CustomFieldDefinitionDTO>> GetDefinitions();
        Task<IEnumerable<CustomFieldDefinitionDTO>> GetDefinitionsByType(string type);
        Task<string[]> GetValues(int id, CancellationToken ct);
    }
}
