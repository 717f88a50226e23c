using System.Windows.Forms;

namespace Brivitro.AdministratorConsole.Controls.Renderers
{
    /// <summary>
    /// Renders the console's tool bars flat: no rounded border and no gradient.
    /// </summary>
    public class FlatToolStripRenderer : ToolStripProfessionalRenderer
    {
        public FlatToolStripRenderer()
        {
            RoundedEdges = false;
        }

        protected override void OnRenderToolStripBorder(ToolStripRenderEventArgs e)
        {
            // No border.
        }

        protected override void OnRenderToolStripBackground(ToolStripRenderEventArgs e)
        {
            using (var brush = new System.Drawing.SolidBrush(e.BackColor))
                e.Graphics.FillRectangle(brush, e.AffectedBounds);
        }
    }
}
