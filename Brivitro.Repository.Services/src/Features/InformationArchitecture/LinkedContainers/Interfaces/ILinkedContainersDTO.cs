/*
 * Shape a DTO needs for linked containers: an int Id and a settable LinkedContainersDTO.
 * JoinToObjectDTO is constrained to it.
 */
using Brivitro.Repository.Services.Features.InformationArchitecture.LinkedDomainArea.Models.DTO;

namespace Brivitro.Repository.Services.Features.InformationArchitecture.LinkedContainers.Interfaces
{
    public interface ILinkedContainersDTO
    {
        int Id { get; set; }
        LinkedContainersDTO LinkedContainers { get; set; }
    }
}
