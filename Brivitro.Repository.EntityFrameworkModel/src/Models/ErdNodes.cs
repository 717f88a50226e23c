/*
 * Places one table on one area diagram, with nullable coordinates and width and a Color string;
 * null coordinates leave the node without a stored position.
 */
using System;
using System.Collections.Generic;

namespace Brivitro.Repository.EntityFrameworkModel.Models
{
    public class ErdNodes
    {
        public Tables Table { get; set; }
        public int NodeId { get; set; }
        public int AreaId { get; set; }
        public int TableId { get; set; }
        public int? PosX { get; set; }
        public int? PosY { get; set; }
        public int? Width { get; set; }
        public string Color { get; set; }
    }
}
