/*
 * Points the shared viewable check at the domain permissions repository, leaving paramName as the
 * base sets it.
 */
using Brivitro.Persistence;

namespace Brivitro.Api.Attributes.DocumentationViewPermission;

public class DomainViewableAttribute : ViewableAttribute
{
    public DomainViewableAttribute(IUnitOfWork unitOfWork) : base(unitOfWork.DomainPermissionsRepository)
    {
    }
}
