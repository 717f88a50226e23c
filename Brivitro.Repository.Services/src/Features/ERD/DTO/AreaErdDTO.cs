/*
 * Output model of AreaErdDTOBuilder, holding area-wide diagram settings plus the node, link and
 * post-it collections. The builder leaves a collection null when it skips that part, so readers
 * must allow null.
 */
using Brivitro.Persistence.Common.Models;
using Brivitro.Repository.Services.Features.Areas.Models.DTO;
using System.Collections.Generic;

namespace Brivitro.Repository.Services.Features.ERD.DTO
{
    public class AreaErdDTO
    {
        public int Id { get; set; }
        public int AreaId { get; set; }
        public AreaDTO Area { get; set; }
        /// <summary>
        /// Value and display name from LinkStyleService, derived from the area's stored link style.
        /// </summary>
        public ValueNameDTO LinkStyle { get; set; }
        public bool ShowColumnTypes { get; set; }
        public bool ShowNullable { get; set; }
        public IEnumerable<AreaErdNodeDTO> ErdNodes { get; set; }
        public IEnumerable<ErdLinkDTO> ErdLinks { get; set; }
        public IEnumerable<ErdPostItDTO> ErdPostIts { get; set; }
    }
}
