/*
 * Shows a caption, a sub-caption and a row of option panels built from a list of MenuOption
 * values, and keeps one option as the selection. SetDataSource rebuilds the panels and clears the
 * selection. Clicks on a panel, its picture or its title select that option and re-raise the
 * control's own click events. The Left and Right keys move the selection. Every change of
 * selection recolours all panels and raises SelectedItemChanged.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using DevExpress.Utils;

namespace ValbeRio.UserControls.LoginForm
{
    /// <summary>
    /// A captioned list whose options stand side by side, each a picture with its title under it. A click selects
    /// an option; the control's MouseClick and MouseDoubleClick are raised for clicks on the options.
    /// </summary>
    public class LoginCaptionHorizontalListBoxControl : UserControl
    {
        private readonly Label captionLabel = new Label { Dock = DockStyle.Top, AutoSize = false, Height = 40, Font = new Font(SystemFonts.DefaultFont.FontFamily, 14F) };
        private readonly Label subCaptionLabel = new Label { Dock = DockStyle.Top, AutoSize = false, Height = 20 };
        private readonly FlowLayoutPanel optionsPanel = new FlowLayoutPanel { Dock = DockStyle.Fill, FlowDirection = FlowDirection.LeftToRight, WrapContents = false };
        private readonly ToolTip toolTipProvider = new ToolTip();
        private readonly List<Panel> optionPanels = new List<Panel>();
        private List<MenuOption> options = new List<MenuOption>();
        private int selectedIndex = -1;

        public event EventHandler SelectedItemChanged;

        public LoginCaptionHorizontalListBoxControl()
        {
            // WinForms docks the last-added control first: the caption takes the top 40 pixels,
            // the sub-caption the next 20, and the options panel fills the rest.
            Controls.Add(optionsPanel);
            Controls.Add(subCaptionLabel);
            Controls.Add(captionLabel);
        }

        public string Caption { get => captionLabel.Text; set => captionLabel.Text = value; }

        public string SubCaption { get => subCaptionLabel.Text; set => subCaptionLabel.Text = value; }

        public Image CaptionImage { get => captionLabel.Image; set { captionLabel.Image = value; captionLabel.ImageAlign = ContentAlignment.MiddleLeft; } }

        public bool HeadersVisible
        {
            get => captionLabel.Visible;
            // Both labels are set together, but only the caption's visibility is read back.
            set => captionLabel.Visible = subCaptionLabel.Visible = value;
        }

        public Size OptionSize { get; set; } = new Size(285, 285);

        public VertAlignment OptionsLabelVerticalAlignment { get; set; } = VertAlignment.Top;

        /// <summary>
        /// Only the control itself gets this tip; each option panel gets its own help text in
        /// CreateOptionPanel.
        /// </summary>
        public string ToolTip { get => toolTipProvider.GetToolTip(this); set => toolTipProvider.SetToolTip(this, value); }

        public IReadOnlyList<MenuOption> Options => options;

        /// <summary>The index of the chosen option, -1 while none is chosen.</summary>
        public int SelectedIndex
        {
            get => selectedIndex;
            set
            {
                // Any value outside the list clears the selection; for example, 5 with three
                // options becomes -1.
                int index = value >= 0 && value < options.Count ? value : -1;
                // An unchanged index neither repaints nor raises the event.
                if (index == selectedIndex)
                {
                    return;
                }
                selectedIndex = index;
                for (int i = 0; i < optionPanels.Count; i++)
                {
                    optionPanels[i].BackColor = i == selectedIndex ? SystemColors.Highlight : BackColor;
                    optionPanels[i].ForeColor = i == selectedIndex ? SystemColors.HighlightText : ForeColor;
                }
                SelectedItemChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        public MenuOption SelectedOption => selectedIndex == -1 ? null : options[selectedIndex];

        /// <summary>Shows these options in place of the former ones; none is chosen afterwards.</summary>
        public void SetDataSource(List<MenuOption> menuOptions)
        {
            // A null list is treated as empty.
            options = menuOptions ?? new List<MenuOption>();
            optionsPanel.Controls.Clear();
            optionPanels.Clear();
            // The field is reset directly, so the event is raised once below even when nothing was
            // selected before.
            selectedIndex = -1;
            foreach (MenuOption option in options)
            {
                // The panel's position in the list becomes the index its click handlers select.
                optionPanels.Add(CreateOptionPanel(option, optionPanels.Count));
            }
            optionsPanel.Controls.AddRange(optionPanels.ToArray());
            SelectedItemChanged?.Invoke(this, EventArgs.Empty);
        }

        public void SelectFirstIfAnyNotSelected()
        {
            if (selectedIndex == -1 && options.Count > 0)
            {
                SelectedIndex = 0;
            }
        }

        private Panel CreateOptionPanel(MenuOption option, int index)
        {
            var panel = new Panel { Size = OptionSize, Margin = new Padding(4) };
            // The picture takes the top half of the option; 285 gives 142 pixels.
            var picture = new PictureBox { Image = option.Image, SizeMode = PictureBoxSizeMode.CenterImage, Dock = DockStyle.Top, Height = OptionSize.Height / 2 };
            var title = new Label
            {
                Text = option.Caption + (string.IsNullOrEmpty(option.SubCaption) ? string.Empty : Environment.NewLine + option.SubCaption),
                Dock = DockStyle.Fill,
                TextAlign = OptionsLabelVerticalAlignment == VertAlignment.Bottom ? ContentAlignment.BottomCenter
                    : OptionsLabelVerticalAlignment == VertAlignment.Center ? ContentAlignment.MiddleCenter : ContentAlignment.TopCenter
            };
            // The title is added first so that the picture docks at the top and the title fills
            // the space under it.
            panel.Controls.Add(title);
            panel.Controls.Add(picture);
            // The help text may carry <href=...> markup: the tooltip shows its plain text.
            string help = Regex.Replace(option.ToolTip ?? string.Empty, "<[^>]*>", string.Empty);
            foreach (Control control in new Control[] { panel, picture, title })
            {
                toolTipProvider.SetToolTip(control, help);
                // Each child is hooked because its clicks do not reach the panel. The control's
                // events are then raised with the clicked child's event data.
                control.MouseClick += (s, e) => { SelectedIndex = index; OnMouseClick(e); };
                control.MouseDoubleClick += (s, e) => { SelectedIndex = index; OnMouseDoubleClick(e); };
            }
            return panel;
        }

        protected override bool ProcessDialogKey(Keys keyData)
        {
            if (options.Count > 0 && (keyData == Keys.Left || keyData == Keys.Right))
            {
                int step = keyData == Keys.Left ? -1 : 1;
                // With nothing selected, either arrow picks 0. Otherwise the index is clamped:
                // Right on the last of three stays at 2, and Left on 0 stays at 0.
                SelectedIndex = Math.Max(0, Math.Min(options.Count - 1, (selectedIndex == -1 ? 0 : selectedIndex + step)));
                // Returning true consumes the arrow, so it does not move focus.
                return true;
            }
            return base.ProcessDialogKey(keyData);
        }
    }
}
