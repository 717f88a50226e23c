/*
 * Options for fetching an object, holding only whether permissions are applied.
 */
using System;
using System.Collections.Generic;

namespace Brivitro.Repository.EntityFrameworkModel.QueryMappings.LinkedAssetsQueryMappings
{
    public class GetObjectOptions
    {
        public bool ApplyPermissions { get; set; }
    }
}
