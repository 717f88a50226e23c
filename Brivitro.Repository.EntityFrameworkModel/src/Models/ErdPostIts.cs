/*
 * A free-text note on an area diagram: PosX and PosY give its place, PosZ its depth, Width and
 * Height its size, all nullable, with Text and TextPosition for its content.
 */
using System;
using System.Collections.Generic;

namespace Brivitro.Repository.EntityFrameworkModel.Models
{
    public class ErdPostIts
    {
        public int PostItId { get; set; }
        public int AreaId { get; set; }
        public int? PosX { get; set; }
        public int? PosY { get; set; }
        public int? PosZ { get; set; }
        public string Color { get; set; }
        public int? Width { get; set; }
        public int? Height { get; set; }
        public string Text { get; set; }
        public string TextPosition { get; set; }
    }
}
