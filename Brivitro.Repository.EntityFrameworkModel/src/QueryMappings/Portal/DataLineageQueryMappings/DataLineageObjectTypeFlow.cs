/*
 * Pairs two ObjectTypeWithCounter values, one for the inflow side and one for the outflow side.
 */
using System;
using System.Collections.Generic;

namespace Brivitro.Repository.EntityFrameworkModel.QueryMappings.Portal.DataLineageQueryMappings
{
    public class DataLineageObjectTypeFlow
    {
        public ObjectTypeWithCounter Inflow { get; set; }
        public ObjectTypeWithCounter Outflow { get; set; }
    }
}
