/*
 * Points the shared viewable check at the data source permissions repository, leaving paramName as
 * ViewableAttribute sets it.
 */
using Brivitro.Persistence;
using Microsoft.AspNetCore.Mvc.Filters;

namespace Brivitro.Api.Attributes.DocumentationViewPermission;

public class DatabaseViewableAttribute : ViewableAttribute
{
    public DatabaseViewableAttribute(IUnitOfWork unitOfWork) : base(unitOfWork.DataSourcePermissionsRepository)
    { 
    }
}
