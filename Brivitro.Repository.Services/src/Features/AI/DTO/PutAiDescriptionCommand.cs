/*
 * Command that writes AI-generated values to a batch of objects, each addressed by id and shared
 * object type; all properties are init-only, so the command is fixed once built.
 */
using Brivitro.Shared.Enums;
using System.Collections.Generic;

namespace Brivitro.Repository.Services.Features.AI.DTO
{
    public class PutAiDescriptionCommand
    {
        public IEnumerable<AIDescriptionObject> ObjectsToUpdate { get; init; }
        public bool SaveAsDescription { get; init; }
        public GeneratedByAIEngineDTO GeneratedByAIEngine { get; init; }
    }
    public class AIDescriptionObject
    {
        public int ObjectId { get; init; }
        public SharedObjectTypeEnum.ObjectType ObjectType { get; init; }
        public string Value { get; init; }
    }
}
