/*
 * Full permission row for domains, entirely inherited from PermissionsObjectFullModel.
 */
using System;
using System.Collections.Generic;

namespace Brivitro.Repository.EntityFrameworkModel.Models
{
    public class CachePermissionsDomainsFull : PermissionsObjectFullModel
    {

    }
}
