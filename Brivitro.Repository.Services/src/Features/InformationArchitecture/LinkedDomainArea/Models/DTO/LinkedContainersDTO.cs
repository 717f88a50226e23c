/*
 * Groups linked containers into business-domain and data-domain lists by comparing each
 * container's Type with the string form of the domain type. The parameterless constructor leaves
 * both lists empty.
 */
using Brivitro.CommonModels.Models.Features.Domains;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Brivitro.Repository.Services.Features.InformationArchitecture.LinkedDomainArea.Models.DTO
{
    public class LinkedContainersDTO
    {
        public IEnumerable<LinkedContainerDTO> BusinessObjects { get; set; }
        public IEnumerable<LinkedContainerDTO> DataObjects { get; set; }

        public LinkedContainersDTO()
        {
            DataObjects = Array.Empty<LinkedContainerDTO>();
            BusinessObjects = Array.Empty<LinkedContainerDTO>();
        }

        public LinkedContainersDTO(IEnumerable<LinkedContainerDTO> objects)
        {
            var businessType = DomainType.TypeToString(DomainType.DomainTypeEnum.BusinessDomain);
            var dataType = DomainType.TypeToString(DomainType.DomainTypeEnum.DataDomain);

            // Both filters are lazy over objects, so they run again on each enumeration.
            // Containers of any other type fall into neither list.
            this.BusinessObjects = objects.Where(o => o.Type == businessType);
            this.DataObjects = objects.Where(o => o.Type == dataType);
        }
    }
}
