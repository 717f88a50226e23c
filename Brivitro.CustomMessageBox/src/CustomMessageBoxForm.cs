/*
 * Builds and shows a modal message dialog. The constructor stacks the markup text, an optional
 * check box, a right-to-left row of buttons and a hidden details box from top to bottom, then fits
 * the form's height to the buttons. The static Show and ShowException build a form, pass it to
 * ShowForm to find an owner, and dispose it once the dialog returns. MarkupLabel parses the text
 * into runs on each Markup assignment. One Layout routine both measures the height the form gives
 * the label and paints the words, recording the link rectangles that the mouse handlers hit-test.
 * When the form closes, the check box callback gets the chosen button and the box's state.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Brivitro.CrashHandler;

namespace Brivitro.CustomMessageBox
{
    /// <summary>
    /// The programs' message box: a text with &lt;b&gt;bold&lt;/b&gt; and &lt;href=url&gt;link&lt;/href&gt; markup, an icon,
    /// the standard buttons, optional details (shown on demand) and an optional check box. ShowException adds the
    /// exception as details and lets the user send a crash report through Brivitro.CrashHandler.
    /// </summary>
    public class CustomMessageBoxForm : Form
    {
        /// <summary>
        /// Owner of the boxes shown without one (set while a dialog is open, see FormExtensions.ShowDialog).
        /// </summary>
        public static Form DefaultOwner { get; set; }

        private readonly MarkupLabel textLabel = new MarkupLabel();
        private readonly TextBox detailsTextBox = new TextBox();
        private readonly CheckBox checkBox = new CheckBox();
        private readonly FlowLayoutPanel buttonsPanel = new FlowLayoutPanel();
        /// <summary>
        /// Kept so that OnFormClosed can report the outcome through its OnResult callback.
        /// </summary>
        private readonly CheckBoxParameters checkBoxParameters;

        /// <summary>Null when the box shows no exception.</summary>
        private readonly Crash crash;

        /// <summary>
        /// The check box starts unchecked, so this is false when it was never shown.
        /// </summary>
        public bool IsChecked => checkBox.Checked;

        /// <summary>
        /// Controls are placed top down with a running y. With an icon and a one-line text, the
        /// label spans 16 to 48, the button row runs from 60 to 94, and the client height becomes
        /// 102.
        /// </summary>
        public CustomMessageBoxForm(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon, string details = null,
            CheckBoxParameters checkBoxParameters = null, Buttons.ButtonsEnum? defaultButton = null, Crash crash = null)
        {
            this.checkBoxParameters = checkBoxParameters;
            this.crash = crash;

            Text = caption ?? string.Empty;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MinimizeBox = MaximizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            // Scaling is off, so the fixed pixel positions below are used as they stand.
            AutoScaleMode = AutoScaleMode.None;
            Font = SystemFonts.MessageBoxFont ?? Control.DefaultFont;
            ClientSize = new Size(440, 160);

            var iconBox = new PictureBox { Location = new Point(14, 16), Size = new Size(32, 32), SizeMode = PictureBoxSizeMode.Zoom };
            // A null icon (None, or any value IconOf does not map) hides the picture box and moves
            // the text to the left margin.
            Icon systemIcon = IconOf(icon);
            iconBox.Image = systemIcon?.ToBitmap();
            iconBox.Visible = systemIcon != null;
            Controls.Add(iconBox);

            // 58 is the icon's left edge of 14, plus its width of 32, plus a gap of 12. With the
            // 440 wide client, the text gets 440 - 58 - 14 = 368 pixels to wrap in.
            int left = systemIcon != null ? 58 : 14;
            textLabel.Location = new Point(left, 16);
            textLabel.Width = ClientSize.Width - left - 14;
            textLabel.Markup = text ?? string.Empty;
            // Measured on the form, in the form's font it is drawn in.
            Controls.Add(textLabel);
            // The height is at least 32, so a one-line text is as tall as the icon. A longer text
            // makes the label taller and pushes everything below it down.
            textLabel.Height = Math.Max(32, textLabel.PreferredHeight);

            // The next row starts 12 pixels under whichever is lower, the text or the icon.
            int y = Math.Max(textLabel.Bottom, iconBox.Bottom) + 12;
            // The check box aligns with the text's left edge and moves the buttons down by its
            // height plus 8.
            if (checkBoxParameters?.Show == true)
            {
                checkBox.Text = checkBoxParameters.Title;
                checkBox.AutoSize = true;
                checkBox.Location = new Point(left, y);
                Controls.Add(checkBox);
                y = checkBox.Bottom + 8;
            }

            // Right to left, the buttons gather at the right edge of the full-width row.
            buttonsPanel.FlowDirection = FlowDirection.RightToLeft;
            buttonsPanel.Location = new Point(8, y);
            buttonsPanel.Size = new Size(ClientSize.Width - 16, 34);
            Controls.Add(buttonsPanel);
            List<Button> dialogButtons = AddButtons(buttons);
            // The chosen default replaces the AcceptButton that AddButtons set to the first
            // button, and it takes the focus. An index outside the list is ignored, so the first
            // button stays the default.
            if (defaultButton != null)
            {
                int index = Brivitro.CustomMessageBox.Buttons.ToInt(defaultButton.Value);
                if (index >= 0 && index < dialogButtons.Count)
                {
                    AcceptButton = dialogButtons[index];
                    ActiveControl = dialogButtons[index];
                }
            }

            // Extra buttons are added after the standard ones, so in the right-to-left row they
            // stand to their left. With both present, the order from left to right is Details,
            // Send report, then the standard buttons.
            if (crash != null)
            {
                AddExtraButton("Send report", (s, e) => SendReport());
            }
            if (!string.IsNullOrEmpty(details))
            {
                detailsTextBox.Multiline = true;
                detailsTextBox.ReadOnly = true;
                detailsTextBox.ScrollBars = ScrollBars.Both;
                detailsTextBox.WordWrap = false;
                // Both line ending forms become Environment.NewLine, so text with lone \n endings
                // also breaks into lines in the box.
                detailsTextBox.Text = details.Replace("\r\n", "\n").Replace("\n", Environment.NewLine);
                // The box sits under the buttons and starts hidden. The final ClientSize stops the
                // form at the buttons, so the box lies outside the client area until ToggleDetails
                // grows the form.
                detailsTextBox.Location = new Point(14, buttonsPanel.Bottom + 6);
                detailsTextBox.Size = new Size(ClientSize.Width - 28, 150);
                detailsTextBox.Visible = false;
                Controls.Add(detailsTextBox);
                AddExtraButton("Details", (s, e) => ToggleDetails());
            }
            // Whether or not a details box exists, the form ends 8 pixels under the button row.
            ClientSize = new Size(ClientSize.Width, buttonsPanel.Bottom + 8);
        }

        /// <summary>The text, with its markup, as shown (tags removed).</summary>
        public string DisplayedText => textLabel.PlainText;

        /// <summary>The targets of the text's links, in order.</summary>
        public IList<string> Links => textLabel.LinkTargets;

        public string Details => detailsTextBox.Text;

        /// <summary>
        /// Returns the standard buttons in on-screen order from left to right. The constructor
        /// looks up the default button's index in this order.
        /// </summary>
        private List<Button> AddButtons(MessageBoxButtons buttons)
        {
            var list = new List<Button>();
            switch (buttons)
            {
                case MessageBoxButtons.OKCancel:
                    list.Add(NewButton("OK", DialogResult.OK)); list.Add(NewButton("Cancel", DialogResult.Cancel)); break;
                case MessageBoxButtons.YesNo:
                    list.Add(NewButton("Yes", DialogResult.Yes)); list.Add(NewButton("No", DialogResult.No)); break;
                case MessageBoxButtons.YesNoCancel:
                    list.Add(NewButton("Yes", DialogResult.Yes)); list.Add(NewButton("No", DialogResult.No)); list.Add(NewButton("Cancel", DialogResult.Cancel)); break;
                case MessageBoxButtons.RetryCancel:
                    list.Add(NewButton("Retry", DialogResult.Retry)); list.Add(NewButton("Cancel", DialogResult.Cancel)); break;
                case MessageBoxButtons.AbortRetryIgnore:
                    list.Add(NewButton("Abort", DialogResult.Abort)); list.Add(NewButton("Retry", DialogResult.Retry)); list.Add(NewButton("Ignore", DialogResult.Ignore)); break;
                // Covers MessageBoxButtons.OK and any value not listed above.
                default:
                    list.Add(NewButton("OK", DialogResult.OK)); break;
            }
            // Right to left: the last button is added first, so the first one stands leftmost.
            for (int i = list.Count - 1; i >= 0; i--)
            {
                buttonsPanel.Controls.Add(list[i]);
            }
            // Enter presses the first button unless the constructor picks another.
            AcceptButton = list[0];
            // Escape presses Cancel when the box has one, or the only button of a single-button
            // box. YesNo and AbortRetryIgnore get no CancelButton, so Escape does not close them.
            Button cancel = list.Find(b => b.DialogResult == DialogResult.Cancel) ?? (list.Count == 1 ? list[0] : null);
            if (cancel != null)
            {
                CancelButton = cancel;
            }
            return list;
        }

        private static Button NewButton(string text, DialogResult result)
        {
            // Standard buttons have a fixed size. Extra buttons size themselves, with the same
            // minimum, so longer captions fit.
            return new Button { Text = text, DialogResult = result, Size = new Size(80, 26) };
        }

        private void AddExtraButton(string text, EventHandler onClick)
        {
            var button = new Button { Text = text, AutoSize = true, MinimumSize = new Size(80, 26) };
            button.Click += onClick;
            buttonsPanel.Controls.Add(button);
        }

        private void ToggleDetails()
        {
            detailsTextBox.Visible = !detailsTextBox.Visible;
            // When shown, the form reaches 10 pixels under the details box. In the constructor's
            // example the box starts at 94 + 6 = 100 and is 150 tall, so the height becomes 260.
            // When hidden, the form shrinks back to 8 pixels under the buttons.
            ClientSize = new Size(ClientSize.Width, detailsTextBox.Visible ? detailsTextBox.Bottom + 10 : buttonsPanel.Bottom + 8);
        }

        private void SendReport()
        {
            // crash is set here, because the Send report button is only added when a crash was
            // passed. The outcome is shown in a standard MessageBox owned by this form.
            bool sent = crash.Send(null, null);
            MessageBox.Show(this, sent ? "The report has been sent. Thank you." : "The report could not be sent.", "Error report",
                MessageBoxButtons.OK, sent ? MessageBoxIcon.Information : MessageBoxIcon.Warning);
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            base.OnFormClosed(e);
            // Runs whenever check box parameters were passed, even when Show was false and the box
            // stayed hidden; then it reports unchecked. DialogResult is the result of the pressed
            // button, or Cancel when the form was closed from its close box.
            checkBoxParameters?.OnResult?.Invoke(DialogResult, checkBox.Checked);
        }

        private static Icon IconOf(MessageBoxIcon icon)
        {
            // Hand and Stop share Error's value, Exclamation shares Warning's, and Asterisk shares
            // Information's, so those map too. None gives null.
            switch (icon)
            {
                case MessageBoxIcon.Error: return SystemIcons.Error;
                case MessageBoxIcon.Warning: return SystemIcons.Warning;
                case MessageBoxIcon.Question: return SystemIcons.Question;
                case MessageBoxIcon.Information: return SystemIcons.Information;
                default: return null;
            }
        }

        #region Static API
        /// <summary>
        /// Shows a message box and returns the button the user chose.
        /// </summary>
        public static DialogResult Show(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon, string details = null,
            Form owner = null, CheckBoxParameters checkBoxParameters = null, Buttons.ButtonsEnum? defaultButton = null)
        {
            // The form is disposed when this returns, so callers only learn the check box state
            // through the OnResult callback of checkBoxParameters.
            using (var form = new CustomMessageBoxForm(text, caption, buttons, icon, details, checkBoxParameters, defaultButton))
            {
                return ShowForm(form, owner);
            }
        }

        public static DialogResult Show(string text, string caption = null)
        {
            // A plain OK box with no icon.
            return Show(text, caption, MessageBoxButtons.OK, MessageBoxIcon.None);
        }

        /// <summary>
        /// Shows an error with the exception's text as details; the user may send it as a crash report (to the
        /// server registered by InitializeErrorReporting).
        /// </summary>
        public static DialogResult ShowException(Exception exception, string message, string repositoryType = null, string repositoryCollation = null,
            string serverCollation = null, string databaseType = null, string dbmsVersion = null, string licenseType = null, int? accountId = null,
            string caption = "Error", string details = null, Form owner = null)
        {
            // The crash is created before the form, because the form's Send report button sends
            // it.
            Crash crash = Crash.Create(exception, message, null, repositoryType, repositoryCollation, serverCollation, databaseType, dbmsVersion,
                licenseType, accountId);
            // An empty message falls back to the exception's own message. With a null exception
            // and no message, the text stays empty.
            string text = string.IsNullOrEmpty(message) ? exception?.Message : message;
            // Given details come first, then a blank line and the exception's full text. Without
            // details, only the exception's text is used. The Details button therefore appears
            // whenever either one is present.
            string allDetails = string.IsNullOrEmpty(details) ? exception?.ToString() : details + Environment.NewLine + Environment.NewLine + exception;
            // An explicit null caption still gets "Error".
            using (var form = new CustomMessageBoxForm(text, caption ?? "Error", MessageBoxButtons.OK, MessageBoxIcon.Error, allDetails, crash: crash))
            {
                return ShowForm(form, owner);
            }
        }

        /// <summary>
        /// Registers where crash reports go (the default Brivitro.CrashHandler.WebServiceConfig).
        /// </summary>
        public static void InitializeErrorReporting(string url, string key, string product, string version, string service)
        {
            WebServiceConfig.RegisterDefault(url, key, product, version, service);
        }

        private static DialogResult ShowForm(Form form, Form owner)
        {
            // An explicit owner takes precedence over DefaultOwner. An owner that is disposed or
            // hidden is skipped, and the box is shown without an owner.
            owner = owner ?? DefaultOwner;
            if (owner != null && !owner.IsDisposed && owner.Visible)
            {
                return form.ShowDialog(owner);
            }
            // CenterParent has no parent to centre on here, so the box is centred on the screen.
            form.StartPosition = FormStartPosition.CenterScreen;
            return form.ShowDialog();
        }
        #endregion

        /// <summary>
        /// Paints text with &lt;b&gt;...&lt;/b&gt; in bold and &lt;href=target&gt;...&lt;/href&gt; as links (opened on click),
        /// wrapping at the control's width.
        /// </summary>
        internal class MarkupLabel : Control
        {
            internal class Run { public string Text; public bool Bold; public string Link; }

            /// <summary>
            /// Group 1 is the slash of a closing tag, group 2 the tag name and group 3 anything
            /// after '=' up to '&gt;'. For example, &lt;href="target"&gt; gives the name href and
            /// the value "target" with its quotes, which Parse strips. Any other tag is left in the
            /// text.
            /// </summary>
            private static readonly Regex TagRegex = new Regex(@"<(/?)(b|href)(?:=([^>]*))?>", RegexOptions.IgnoreCase);
            private readonly List<Run> runs = new List<Run>();
            /// <summary>
            /// Holds the rectangles of the link words from the last paint, each with its target,
            /// for the mouse handlers to hit-test.
            /// </summary>
            private readonly List<KeyValuePair<Rectangle, string>> linkAreas = new List<KeyValuePair<Rectangle, string>>();
            private string markup = string.Empty;

            public MarkupLabel()
            {
                SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw, true);
            }

            public string Markup
            {
                get => markup;
                // The markup is parsed again on each assignment, and null counts as empty.
                set { markup = value ?? string.Empty; Parse(); Invalidate(); }
            }

            /// <summary>
            /// The runs joined together, which is the markup without its tags.
            /// </summary>
            public string PlainText => string.Concat(runs.ConvertAll(r => r.Text));

            public IList<string> LinkTargets
            {
                get
                {
                    // Each target appears once, in order of first appearance, even when one link
                    // spans several runs, such as a bold part inside it.
                    var targets = new List<string>();
                    foreach (Run run in runs)
                    {
                        if (run.Link != null && !targets.Contains(run.Link))
                            targets.Add(run.Link);
                    }
                    return targets;
                }
            }

            internal IList<Run> Runs => runs;

            /// <summary>
            /// Walks the tags in order. The text before each tag becomes a run with the bold and
            /// link state then in force, and the tag then updates that state. For example, "a
            /// &lt;b&gt;b&lt;/b&gt; c" gives the runs "a " plain, "b" bold and " c" plain.
            /// </summary>
            private void Parse()
            {
                runs.Clear();
                int bold = 0;
                string link = null;
                int position = 0;
                foreach (Match match in TagRegex.Matches(markup))
                {
                    AddRun(markup.Substring(position, match.Index - position), bold > 0, link);
                    bool closing = match.Groups[1].Value == "/";
                    // Bold is a depth counter, so nested <b> tags need as many </b> tags, and a
                    // stray </b> cannot push it below zero. Links do not nest: each opening href
                    // replaces the current target, and any closing href ends it.
                    if (match.Groups[2].Value.Equals("b", StringComparison.OrdinalIgnoreCase))
                        bold = Math.Max(0, bold + (closing ? -1 : 1));
                    else
                        link = closing ? null : match.Groups[3].Value.Trim().Trim('"', '\'');
                    position = match.Index + match.Length;
                }
                // Adds the text after the last tag, or the whole markup when it has no tags.
                AddRun(markup.Substring(position), bold > 0, link);
            }

            private void AddRun(string text, bool bold, string link)
            {
                // Empty runs are dropped, such as the empty text between two adjacent tags.
                if (text.Length > 0)
                    runs.Add(new Run { Text = text, Bold = bold, Link = link });
            }

            /// <summary>
            /// Lays the text out without drawing, at the control's current Width, and adds 2
            /// pixels. The form sets Width before reading this, because the wrapping depends on it.
            /// </summary>
            public int PreferredHeight
            {
                get
                {
                    using (Graphics g = CreateGraphics())
                        return Layout(g, null) + 2;
                }
            }

            protected override void OnPaint(PaintEventArgs e)
            {
                base.OnPaint(e);
                Layout(e.Graphics, e.Graphics);
            }

            /// <summary>Lays the words out (and draws them when a Graphics to draw on is given); returns the height.</summary>
            private int Layout(Graphics measure, Graphics draw)
            {
                // Only drawing clears the link areas, so measuring for PreferredHeight leaves the
                // last painted areas in place.
                if (draw != null)
                    linkAreas.Clear();
                int x = 0, y = 0;
                // Every line advances by the base font's height, including lines of bold or link
                // text.
                int lineHeight = Font.Height;
                // The bold and underlined fonts are made fresh on each layout and disposed when it
                // ends.
                using (var boldFont = new Font(Font, FontStyle.Bold))
                using (var linkFont = new Font(Font, FontStyle.Underline))
                {
                    foreach (Run run in runs)
                    {
                        Font font = run.Link != null ? linkFont : run.Bold ? boldFont : Font;
                        // Spaces are advanced over by their own width: text measuring drops trailing white space.
                        int spaceWidth = TextRenderer.MeasureText(measure, "x x", font, new Size(int.MaxValue, int.MaxValue), TextFormatFlags.NoPadding).Width
                            - TextRenderer.MeasureText(measure, "xx", font, new Size(int.MaxValue, int.MaxValue), TextFormatFlags.NoPadding).Width;
                        // Line breaks inside a run start a new line at x = 0, in addition to
                        // wrapping.
                        string[] lines = run.Text.Replace("\r\n", "\n").Split('\n');
                        for (int l = 0; l < lines.Length; l++)
                        {
                            if (l > 0) { x = 0; y += lineHeight; }
                            // The capture group keeps each stretch of white space as an item of
                            // its own. For example, "ab  cd" splits into "ab", "  " and "cd".
                            foreach (string word in Regex.Split(lines[l], @"(\s+)"))
                            {
                                if (word.Length == 0) continue;
                                if (char.IsWhiteSpace(word[0]))
                                {
                                    // White space at the start of a line is dropped. Inside a
                                    // line, each white-space character advances one space width,
                                    // so a tab counts as a single space.
                                    if (x > 0) x += spaceWidth * word.Length;
                                    continue;
                                }
                                Size size = TextRenderer.MeasureText(measure, word, font, new Size(int.MaxValue, int.MaxValue), TextFormatFlags.NoPadding);
                                // A word moves to a new line when it would pass the right edge,
                                // except at the start of a line. A word wider than the control is
                                // drawn there whole and runs past the edge.
                                if (x > 0 && x + size.Width > Width)
                                {
                                    x = 0; y += lineHeight;
                                }
                                if (draw != null)
                                {
                                    Color color = run.Link != null ? Color.RoyalBlue : ForeColor;
                                    TextRenderer.DrawText(draw, word, font, new Point(x, y), color, TextFormatFlags.NoPadding);
                                    if (run.Link != null)
                                        linkAreas.Add(new KeyValuePair<Rectangle, string>(new Rectangle(x, y, size.Width, size.Height), run.Link));
                                }
                                x += size.Width;
                            }
                        }
                    }
                }
                // Returns the top of the last line plus one line height. For example, text wrapped
                // onto three lines ends with y = 2 * lineHeight and returns 3 * lineHeight.
                return y + lineHeight;
            }

            private string LinkAt(Point point)
            {
                // Areas do not overlap within a line, and the first area containing the point
                // wins.
                foreach (var area in linkAreas)
                    if (area.Key.Contains(point))
                        return area.Value;
                return null;
            }

            protected override void OnMouseMove(MouseEventArgs e)
            {
                base.OnMouseMove(e);
                // The cursor follows the rectangles from the last paint, so it changes to a hand
                // only over link words drawn at their current positions.
                Cursor = LinkAt(e.Location) != null ? Cursors.Hand : Cursors.Default;
            }

            protected override void OnMouseClick(MouseEventArgs e)
            {
                base.OnMouseClick(e);
                string link = LinkAt(e.Location);
                // Only a left click on a link word opens it. Clicks elsewhere and other buttons do
                // nothing.
                if (link == null || e.Button != MouseButtons.Left)
                    return;
                try
                {
                    // The target is passed to Process.Start exactly as written in the markup.
                    Process.Start(link);
                }
                catch (Exception)
                {
                    // No browser to open it with (e.g. no xdg-open): the link stays shown.
                }
            }
        }
    }
}
