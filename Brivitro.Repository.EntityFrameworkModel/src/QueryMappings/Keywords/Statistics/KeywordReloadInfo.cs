/*
 * Times of the last full and the last incremental keyword reload; both are nullable, so either may
 * be absent.
 */
using System;
using System.Collections.Generic;

namespace Brivitro.Repository.EntityFrameworkModel.QueryMappings.Keywords.Statistics
{
    public class KeywordReloadInfo
    {
        public DateTime? LastFullReload { get; set; }
        public DateTime? LastIncrementalReload { get; set; }
    }
}
