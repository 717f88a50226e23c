/*
 * Area DTO that adds a domain summary and a parent chain; ParentAreaDTO nests itself, so each
 * ancestor links to the next until a null ParentArea at the root.
 */
using Brivitro.Repository.Services.Features.InformationArchitecture.Models.DTO;

namespace Brivitro.Repository.Services.Features.Areas.Models.DTO
{
    public class AreaDTO : InformationArchitectureObjectDTO
    {
        public BaseInformationArchitectureObjectDTO Domain { get; set; }

        public ParentAreaDTO ParentArea { get; set; }
    }

    public class ParentAreaDTO : BaseInformationArchitectureObjectDTO
    {
        public ParentAreaDTO ParentArea { get; set; }
    }
}
