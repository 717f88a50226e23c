/*
 * Declares table write operations. It joins the object, writable database object and custom field
 * write contracts plus IManyObjectTypeService, and adds renaming and storing AI-generated
 * descriptions with the same signatures as the column write service.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Brivitro.Repository.Services.Features.AI.DTO;
using Brivitro.Repository.Services.Features.Metadata;
using Brivitro.Repository.Services.Features.CustomFields.Interfaces;
using Brivitro.Repository.Services.Interfaces;
using Brivitro.Repository.Services.Interfaces.Base;

namespace Brivitro.Repository.Services.Features.DatabaseObjects.Tables.Interfaces
{
    public interface ITablesEntityWriteService : IObjectWriteService, IWritableDatabaseObjectService, ICustomFieldsWriteMarkerService, IManyObjectTypeService
    {
        Task<string> UpdateName(int id, string name);
        Task PutAiDescriptions(IEnumerable<AIDescriptionObject> objects, bool saveAsDescription, GeneratedByAIEngineDTO generatedByAIEngine);
    }
}
