/*
 * Options for fetching an element: whether to include the parent, apply permissions and apply
 * sorting, and a string that selects the container.
 */
using System;
using System.Collections.Generic;

namespace Brivitro.Repository.EntityFrameworkModel.QueryMappings.LinkedAssetsQueryMappings
{
    public class GetElementOptions
    {
        public bool GetParent { get; set; }
        public bool ApplyPermissions { get; set; }
        public string GetContainer { get; set; }
        public bool ApplySort { get; set; }
    }
}
