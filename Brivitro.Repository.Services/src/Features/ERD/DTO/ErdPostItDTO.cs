/*
 * Carries one sticky note from an area's diagram, copied field by field from its entity.
 */
using Brivitro.Repository.EntityFrameworkModel.Models;

namespace Brivitro.Repository.Services.Features.ERD.DTO
{
    public class ErdPostItDTO
    {
        public int Id { get; set; }
        public int AreaId { get; set; }
        public int? PositionX { get; set; }
        public int? PositionY { get; set; }
        public int? PositionZ { get; set; }
        public int? Width { get; set; }
        public int? Height { get; set; }
        public string HtmlColor { get; set; }
        public string Text { get; set; }
        public string TextPosition { get; set; }

        /// <summary>
        /// Leaves every field at its default, for callers that fill the properties themselves.
        /// </summary>
        public ErdPostItDTO() { }
        /// <summary>
        /// Maps entity names to DTO names: PostItId to Id, PosX/PosY/PosZ to PositionX/Y/Z, and
        /// Color to HtmlColor. A null erdPostIt throws NullReferenceException at the first read.
        /// </summary>
        public ErdPostItDTO(ErdPostIts erdPostIt)
        {
            Id = erdPostIt.PostItId;
            AreaId = erdPostIt.AreaId;
            PositionX = erdPostIt.PosX;
            PositionY = erdPostIt.PosY;
            PositionZ = erdPostIt.PosZ;
            HtmlColor = erdPostIt.Color;
            Width = erdPostIt.Width;
            Height = erdPostIt.Height;
            Text = erdPostIt.Text;
            TextPosition = erdPostIt.TextPosition;
        }
    }
}
