/*
 * Declares the write operations for columns. It combines the generic object, writable database
 * object and custom field write contracts, and adds column renaming and storing AI-generated
 * descriptions.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Brivitro.Repository.Services.Features.AI.DTO;
using Brivitro.Repository.Services.Features.Metadata;
using Brivitro.Repository.Services.Features.CustomFields.Interfaces;
using Brivitro.Repository.Services.Interfaces;
using Brivitro.Repository.Services.Interfaces.Base;

namespace Brivitro.Repository.Services.Features.DatabaseObjects.Columns.Interfaces
{
    public interface IColumnsWriteService  : IObjectWriteService, IWritableDatabaseObjectService, ICustomFieldsWriteMarkerService
    {
        /// <summary>
        /// The rename hands back a string rather than completing without a value.
        /// </summary>
        Task<string> UpdateName(int id, string name);
        Task PutAiDescriptions(IEnumerable<AIDescriptionObject> objects, bool saveAsDescription, GeneratedByAIEngineDTO generatedByAIEngine);
    }
}
