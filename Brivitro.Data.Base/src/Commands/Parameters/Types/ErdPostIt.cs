/*
 * Holds one note placed on a module's diagram, filled from a data reader row. Position can be
 * missing, and size falls back to fixed defaults.
 */
using System.Data.Common;
using Brivitro.Data.Base.Commands.Results.Base;
using Brivitro.Model.Data.Interfaces.Initialization.DbDataReader;
using Brivitro.Helpers.Extensions;

namespace Brivitro.Data.Base.Commands.Parameters.Types {
    public class ErdPostIt : IInitializable {
        public const int DEFAULT_WIDTH = 220;
        public const int DEFAULT_HEIGHT = 24;

        public int Id { get; set; }
        public int ModuleId { get; set; }
        public int? PositionX { get; set; }
        public int? PositionY { get; set; }
        public int? PositionZ { get; set; }
        public string Color { get; set; }
        public int Width { get; set; }
        public int Height { get; set; }
        public string Text { get; set; }
        public string TextPosition { get; set; }

        /// <summary>
        /// Reads columns by name, so the reader must return every listed column. The id columns are
        /// read as non-nullable ints, while position columns may be null.
        /// </summary>
        public void Initialize(DbDataReader data) {
            this.Id =   data.Field<int>("post_it_id");
            this.ModuleId =   data.Field<int>("module_id");
            this.PositionX =   data.Field<int?>("pos_x");
            this.PositionY =   data.Field<int?>("pos_y");
            this.PositionZ =   data.Field<int?>("pos_z");
            this.Color =   data.Field<string>("color");
            // A null width becomes 220 and a null height becomes 24. Color, text and position
            // columns are passed through as read.
            this.Width = data.Field<int?>("width") ?? DEFAULT_WIDTH;
            this.Height = data.Field<int?>("height") ?? DEFAULT_HEIGHT;
            this.Text = data.Field<string>("text");
            this.TextPosition = data.Field<string>("text_position");
        }
    }
}
