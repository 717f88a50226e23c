/*
 * Holds one database object placed on an area's diagram: which object it is, its class and type,
 * its position, width and color on the canvas, and the columns shown inside it. Position and width
 * are nullable, so a node can lack them.
 */
using Brivitro.Persistence.Common.Models;
using Brivitro.Repository.Services.DTO;
using Brivitro.Repository.Services.Features.Areas.Models.DTO;
using System.Collections.Generic;

namespace Brivitro.Repository.Services.Features.ERD.DTO
{
    public class AreaErdNodeDTO
    {
        public int Id { get; set; }
        public int AreaId { get; set; }
        public AreaDTO Area { get; set; }
        public int DatabaseObjectId { get; set; }
        public ValueNameDTO DatabaseObjectClass { get; set; }
        public ValueNameDTO DatabaseObjectType { get; set; }
        public BaseObjectDTO DatabaseObject { get; set; }
        public int? PositionX { get; set; }
        public int? PositionY { get; set; }
        public int? Width { get; set; }
        public string HtmlColor { get; set; }
        /// <summary>
        /// One entry per shown column, each carrying its own keys and relationships.
        /// </summary>
        public IEnumerable<ErdNodeColumnDTO> Columns { get; set; }
    }
}
