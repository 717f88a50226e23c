/*
 * Points the shared viewable check at the area permissions repository, taking the id from the
 * areaId argument.
 */
using Brivitro.Persistence;

namespace Brivitro.Api.Attributes.DocumentationViewPermission;

public class AreaViewableAttribute : ViewableAttribute
{
    public AreaViewableAttribute(IUnitOfWork unitOfWork) : base(unitOfWork.AreaPermissionsRepository)
    {
        paramName = "areaId"; 
    }
}
