/*
 * Resolves the containers linked to objects. Each operation comes twice, once with the type as
 * SharedObjectTypeEnum.ObjectType and once as a string. Get returns one object's
 * LinkedContainersDTO. JoinToObjectDTO takes a whole list of ILinkedContainersDTO and returns only
 * a Task, so it works on the given DTOs in place.
 */
using Brivitro.Repository.Services.Features.InformationArchitecture.LinkedDomainArea.Models.DTO;
using Brivitro.Shared.Enums;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace Brivitro.Repository.Services.Features.InformationArchitecture.LinkedContainers.Interfaces
{
    public interface ILinkedContainersService
    {
        Task<LinkedContainersDTO> Get(SharedObjectTypeEnum.ObjectType objectType, int objectId, CancellationToken ct);
        Task<LinkedContainersDTO> Get(string objectType, int objectId, CancellationToken ct);
        Task JoinToObjectDTO<T>(SharedObjectTypeEnum.ObjectType objectType, List<T> dtos, CancellationToken ct) where T : ILinkedContainersDTO;
        Task JoinToObjectDTO<T>(string objectType, List<T> dtos, CancellationToken ct) where T : ILinkedContainersDTO;
    }
}
