/*
 * Declares one async call that takes object id, type, engine id and a connection identifier
 * string.
 */
using Brivitro.Shared.Enums;

namespace Brivitro.Repository.Services.Features.AI.Interfaces;

public interface IWebAiDescriptionsSenderService
{
    Task GenerateAiDescriptions(int id, SharedObjectTypeEnum.ObjectType objectType, int engineId, string connectionId);
}
