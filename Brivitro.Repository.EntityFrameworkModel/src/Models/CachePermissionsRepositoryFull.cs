/*
 * Repository-wide full permissions; the body is empty, so IPermissionsFull's stored members come
 * from PermissionsObjectFullModel.
 */
using System;
using System.Collections.Generic;
using Brivitro.Repository.EntityFrameworkModel.Interfaces;

namespace Brivitro.Repository.EntityFrameworkModel.Models
{
    public class CachePermissionsRepositoryFull : PermissionsObjectFullModel, IPermissionsFull
    {

    }
}
