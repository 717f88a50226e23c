/*
 * Extends the shared database DTO with a list of available type names.
 */
using Brivitro.Repository.Services.Features.DatabasesShared.DTO;
using System.Collections.Generic;

namespace Brivitro.Repository.Services.Features.Reportings.DTO
{
    public class ReportingDTO : BaseDatabaseDTO
    {
        public IList<string> AvailableTypes { get; set; }
        public ReportingDTO() : base()
        {
            // Starts empty rather than null, so callers can add to it at once.
            AvailableTypes = new List<string>();
        }
    }
}
