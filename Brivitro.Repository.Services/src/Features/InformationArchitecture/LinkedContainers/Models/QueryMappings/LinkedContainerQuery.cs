/*
 * Pairs an object id with one linked container DTO, as a row of a linked-container query.
 */
using Brivitro.Repository.Services.Features.InformationArchitecture.LinkedDomainArea.Models.DTO;

namespace Brivitro.Repository.Services.Features.InformationArchitecture.LinkedContainers.Models.QueryMappings
{
    public class LinkedContainerQuery
    {
        public int ObjectId { get; set; }
        public LinkedContainerDTO Container { get; set; }
    }
}
