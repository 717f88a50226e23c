// Stands in for DevExpress (DevExpress.Utils and its sub-namespaces): the members the Brivitro programs call,
// on plain Windows Forms. Look-and-feel settings are kept as plain values.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace DevExpress.Utils
{
    public enum DefaultBoolean { True, False, Default }
    public enum VertAlignment { Default, Top, Center, Bottom }
    public enum HorzAlignment { Default, Near, Center, Far }
    public enum WordWrap { Default, NoWrap, Wrap }
    public enum HKeyPrefix { None, Show, Hide }
    public enum Locations { Default, Top, Bottom, Left, Right }
    public enum ToolTipType { Default, Standard, SuperTip, Flyout }

    public static class Guard
    {
        public static void ArgumentNotNull(object value, string name)
        {
            if (value == null) throw new ArgumentNullException(name);
        }
    }

    public class AppearanceOptions
    {
        public bool UseBackColor { get; set; }
        public bool UseForeColor { get; set; }
        public bool UseFont { get; set; }
        public bool UseTextOptions { get; set; }
        public bool UseBorderColor { get; set; }
    }

    public class TextOptions
    {
        public HorzAlignment HAlignment { get; set; }
        public VertAlignment VAlignment { get; set; }
        public WordWrap WordWrap { get; set; }
        public HKeyPrefix HotkeyPrefix { get; set; }
    }

    /// <summary>Colours and font of an element; the owning control applies them when their Use* option is set.</summary>
    public class AppearanceObject
    {
        Color backColor = Color.Empty, foreColor = Color.Empty;
        Font font;
        public event EventHandler Changed;
        public AppearanceOptions Options { get; } = new AppearanceOptions();
        public TextOptions TextOptions { get; } = new TextOptions();
        public Color BackColor { get => backColor; set { backColor = value; Options.UseBackColor = true; Changed?.Invoke(this, EventArgs.Empty); } }
        public Color ForeColor { get => foreColor; set { foreColor = value; Options.UseForeColor = true; Changed?.Invoke(this, EventArgs.Empty); } }
        public Font Font { get => font; set { font = value; Options.UseFont = true; Changed?.Invoke(this, EventArgs.Empty); } }

        internal void ApplyTo(Control c)
        {
            if (Options.UseBackColor && !backColor.IsEmpty)
            {
                try { c.BackColor = backColor; }
                // A control that can't take a see-through colour (Mono refuses it) shows its parent's colour instead.
                catch (ArgumentException) when (backColor.A < 255) { c.BackColor = Color.Empty; }
            }
            if (Options.UseForeColor && !foreColor.IsEmpty) c.ForeColor = foreColor;
            if (Options.UseFont && font != null) c.Font = font;
        }
    }

    public delegate void HyperlinkClickEventHandler(object sender, HyperlinkClickEventArgs e);

    public class HyperlinkClickEventArgs : EventArgs
    {
        public string Link { get; set; }
        public string Text { get; set; }
    }

    public class ToolTipItem
    {
        public string Text { get; set; }
    }

    public class ToolTipItemCollection : List<ToolTipItem>
    {
        public ToolTipItem Add(string text) { var item = new ToolTipItem { Text = text }; Add(item); return item; }
    }

    public class SuperToolTip
    {
        public DefaultBoolean AllowHtmlText { get; set; }
        public ToolTipItemCollection Items { get; } = new ToolTipItemCollection();
        internal string ToText() => string.Join(Environment.NewLine, Items.Select(i => HtmlText.Strip(i.Text)));
    }

    /// <summary>Shows the tips of the controls it is given (a Windows Forms ToolTip underneath).</summary>
    public class ToolTipController : Component
    {
        readonly ToolTip toolTip = new ToolTip();
        readonly Dictionary<Control, string> texts = new Dictionary<Control, string>();
        public ToolTipController() { }
        public ToolTipController(IContainer container) { container?.Add(this); }
        public bool AllowHtmlText { get; set; }
        /// <summary>
        /// KeepWhileHovered, ToolTipType and Appearance are stored but change nothing in this stub.
        /// In DevExpress they set how tips behave and look.
        /// </summary>
        public bool KeepWhileHovered { get; set; }
        public ToolTipType ToolTipType { get; set; }
        public AppearanceObject Appearance { get; } = new AppearanceObject();
        public event HyperlinkClickEventHandler HyperlinkClick;

        internal void SetTip(Control control, string text)
        {
            if (control == null) return;
            texts[control] = text;
            toolTip.SetToolTip(control, AllowHtmlText ? HtmlText.Strip(text) : text ?? "");
            control.MouseClick -= OnControlClick;
            if (!string.IsNullOrEmpty(text) && HtmlText.Links(text).Any()) control.MouseClick += OnControlClick;
        }

        IWin32Window hintWindow;

        /// <summary>Shows a tip at a screen point (over the active form).</summary>
        public void ShowHint(string toolTip, Point cursorPosition)
        {
            var form = Form.ActiveForm;
            // With no active form the hint is not shown in this stub. DevExpress shows it at the
            // screen point regardless.
            if (form == null || string.IsNullOrEmpty(toolTip)) return;
            hintWindow = form;
            this.toolTip.Show(AllowHtmlText ? HtmlText.Strip(toolTip) : toolTip, form, form.PointToClient(new Point(cursorPosition.X + 12, cursorPosition.Y + 16)));
        }

        public void HideHint()
        {
            if (hintWindow != null) toolTip.Hide(hintWindow);
            hintWindow = null;
        }

        void OnControlClick(object sender, MouseEventArgs e)
        {
            // A tip carrying a link opens it on a click of its control.
            texts.TryGetValue((Control)sender, out string raw);
            var link = HtmlText.Links(raw).FirstOrDefault();
            if (link != null) HyperlinkClick?.Invoke(this, new HyperlinkClickEventArgs { Link = link.Item1, Text = link.Item2 });
        }

        protected override void Dispose(bool disposing) { if (disposing) toolTip.Dispose(); base.Dispose(disposing); }
    }

    /// <summary>The serialized images of an ImageCollection (resources are not carried here: empty).</summary>
    [Serializable]
    public class ImageCollectionStreamer { }

    public class ImageCollection : Component, ISupportInitialize
    {
        readonly ImageList list = new ImageList();
        public ImageCollection() { }
        public ImageCollection(IContainer container) { container?.Add(this); }
        public Size ImageSize { get => list.ImageSize; set => list.ImageSize = value; }
        /// <summary>
        /// Setting ImageStream loads no images in this stub, unlike DevExpress, where the
        /// designer's serialized stream fills the collection.
        /// </summary>
        public ImageCollectionStreamer ImageStream { get; set; }
        public ImageList.ImageCollection Images => list.Images;
        public void InsertImage(Image image, string name, Type resourceType, string resourceName)
        {
            list.Images.Add(name, image ?? new Bitmap(Math.Max(1, ImageSize.Width), Math.Max(1, ImageSize.Height)));
        }
        public void InsertImage(Image image, string name, Type resourceType, int index)
        {
            list.Images.Add(name, image ?? new Bitmap(Math.Max(1, ImageSize.Width), Math.Max(1, ImageSize.Height)));
        }
        public void BeginInit() { }
        public void EndInit() { }
        protected override void Dispose(bool disposing) { if (disposing) list.Dispose(); base.Dispose(disposing); }
    }

    /// <summary>The simple markup the programs use (&lt;b&gt;, &lt;i&gt;, &lt;u&gt;, &lt;br&gt;, &lt;href=link&gt;text&lt;/href&gt;, &lt;color=..&gt;, &lt;size=..&gt;).</summary>
    internal static class HtmlText
    {
        internal class Run { public string Text; public bool Bold, Italic, Underline; public string Link; public bool Break; }

        static readonly Regex Tag = new Regex(@"<(/?)([a-zA-Z]+)(?:\s*=\s*([^>]*))?>", RegexOptions.Compiled);
        static readonly HashSet<string> Known = new HashSet<string>(StringComparer.OrdinalIgnoreCase)
            { "b", "i", "u", "s", "br", "href", "color", "backcolor", "size", "font", "image", "nbsp", "sup", "sub", "r" };

        internal static List<Run> Parse(string text)
        {
            var runs = new List<Run>();
            if (string.IsNullOrEmpty(text)) return runs;
            bool b = false, i = false, u = false; string link = null; int pos = 0;
            foreach (Match m in Tag.Matches(text))
            {
                if (!Known.Contains(m.Groups[2].Value)) continue;
                if (m.Index > pos) runs.Add(new Run { Text = text.Substring(pos, m.Index - pos), Bold = b, Italic = i, Underline = u, Link = link });
                pos = m.Index + m.Length;
                bool close = m.Groups[1].Value == "/";
                // Only bold, italic, underline, breaks and links take effect in this stub. Other
                // known tags such as color, size and image are dropped, whereas DevExpress applies
                // them.
                switch (m.Groups[2].Value.ToLowerInvariant())
                {
                    case "b": b = !close; break;
                    case "i": i = !close; break;
                    case "u": u = !close; break;
                    case "br": runs.Add(new Run { Text = "", Break = true }); break;
                    case "href": link = close ? null : m.Groups[3].Value.Trim().Trim('"', '\''); break;
                }
            }
            if (pos < text.Length) runs.Add(new Run { Text = text.Substring(pos), Bold = b, Italic = i, Underline = u, Link = link });
            return runs;
        }

        internal static string Strip(string text)
        {
            if (string.IsNullOrEmpty(text)) return text;
            var sb = new StringBuilder();
            foreach (var r in Parse(text)) sb.Append(r.Break ? Environment.NewLine : r.Text);
            return sb.ToString();
        }

        /// <summary>(link, text) pairs in order.</summary>
        internal static IEnumerable<Tuple<string, string>> Links(string text) =>
            Parse(text).Where(r => r.Link != null).GroupBy(r => r.Link).Select(g => Tuple.Create(g.Key, string.Concat(g.Select(r => r.Text))));

        /// <summary>Draws the runs word by word inside bounds, wrapping when asked; returns the link areas.</summary>
        internal static List<Tuple<Rectangle, string, string>> Draw(Graphics g, string text, Font font, Color color, Rectangle bounds, bool wrap, bool draw = true)
        {
            var areas = new List<Tuple<Rectangle, string, string>>();
            int x = bounds.X, y = bounds.Y, lineHeight = font.Height;
            var flags = TextFormatFlags.NoPadding | TextFormatFlags.NoPrefix;
            foreach (var run in Parse(text))
            {
                if (run.Break) { x = bounds.X; y += lineHeight; continue; }
                var style = (run.Bold ? FontStyle.Bold : 0) | (run.Italic ? FontStyle.Italic : 0) | (run.Underline || run.Link != null ? FontStyle.Underline : 0);
                using (var f = new Font(font, font.Style | style))
                {
                    var parts = Regex.Split(run.Text.Replace("\r", ""), @"(?<=[ \n])");
                    var unbounded = new Size(int.MaxValue, int.MaxValue);
                    // A measure may leave out a trailing space (Mono's does): the space after a word is measured
                    // on its own, as the widening that it gives between two letters.
                    int space = TextRenderer.MeasureText(g, "a a", f, unbounded, flags).Width - TextRenderer.MeasureText(g, "aa", f, unbounded, flags).Width;
                    foreach (var part in parts)
                    {
                        if (part.Length == 0) continue;
                        string word = part.TrimEnd('\n');
                        var size = TextRenderer.MeasureText(g, word.TrimEnd(' '), f, unbounded, flags);
                        if (wrap && x > bounds.X && x + size.Width > bounds.Right) { x = bounds.X; y += lineHeight; }
                        var rect = new Rectangle(x, y, size.Width, lineHeight);
                        if (draw) TextRenderer.DrawText(g, word, f, rect.Location, run.Link != null ? SystemColors.HotTrack : color, flags);
                        if (run.Link != null) areas.Add(Tuple.Create(rect, run.Link, run.Text));
                        x += size.Width + (word.Length - word.TrimEnd(' ').Length) * space;
                        if (part.EndsWith("\n")) { x = bounds.X; y += lineHeight; }
                    }
                }
            }
            areas.Add(Tuple.Create(new Rectangle(bounds.X, bounds.Y, 0, y + lineHeight - bounds.Y), (string)null, (string)null));
            return areas;
        }
    }
}

namespace DevExpress.Utils.Drawing
{
    /// <summary>Paints a check or radio glyph.</summary>
    public class CheckObjectPainter
    {
        public virtual void DrawGlyph(Graphics g, Rectangle bounds, bool isRadio, bool isChecked)
        {
            if (isRadio)
                RadioButtonRenderer.DrawRadioButton(g, bounds.Location, isChecked ? System.Windows.Forms.VisualStyles.RadioButtonState.CheckedNormal : System.Windows.Forms.VisualStyles.RadioButtonState.UncheckedNormal);
            else
                CheckBoxRenderer.DrawCheckBox(g, bounds.Location, isChecked ? System.Windows.Forms.VisualStyles.CheckBoxState.CheckedNormal : System.Windows.Forms.VisualStyles.CheckBoxState.UncheckedNormal);
        }
    }
}

namespace DevExpress.Utils.Paint
{
    public enum DXDashStyle { Solid, Dash, Dot, DashDot, DashDotDot, Custom, Default, None }
}

namespace DevExpress.Utils.Menu
{
    public class DXMenuItem
    {
        public DXMenuItem() { }
        public DXMenuItem(string caption, EventHandler click = null) { Caption = caption; if (click != null) Click += click; }
        public string Caption { get; set; }
        public bool Visible { get; set; } = true;
        public bool Enabled { get; set; } = true;
        public event EventHandler Click;
        internal void OnClick() => Click?.Invoke(this, EventArgs.Empty);
    }

    public class DXMenuItemCollection : List<DXMenuItem> { }

    public class DXPopupMenu
    {
        public DXMenuItemCollection Items { get; } = new DXMenuItemCollection();

        /// <summary>Shows the visible items in a context menu strip.</summary>
        internal void Show(Control owner, Point location)
        {
            var strip = new ContextMenuStrip();
            foreach (var item in Items.Where(i => i.Visible))
            {
                var mi = new ToolStripMenuItem(item.Caption) { Enabled = item.Enabled };
                var captured = item;
                mi.Click += (s, e) => captured.OnClick();
                strip.Items.Add(mi);
            }
            strip.Closed += (s, e) => owner.BeginInvoke(strip.Dispose);
            if (strip.Items.Count > 0) strip.Show(owner, location);
        }
    }
}

namespace DevExpress.Utils.Layout
{
    public enum TablePanelEntityStyle { Absolute, Relative, AutoSize }

    public abstract class TablePanelEntity
    {
        protected TablePanelEntity(TablePanelEntityStyle style, float size) { Style = style; Size = size; }
        public TablePanelEntityStyle Style { get; set; }
        public float Size { get; set; }
        internal SizeType SizeType => Style == TablePanelEntityStyle.Absolute ? SizeType.Absolute : Style == TablePanelEntityStyle.Relative ? SizeType.Percent : SizeType.AutoSize;
    }

    public class TablePanelColumn : TablePanelEntity { public TablePanelColumn(TablePanelEntityStyle style, float width) : base(style, width) { } }
    public class TablePanelRow : TablePanelEntity { public TablePanelRow(TablePanelEntityStyle style, float height) : base(style, height) { } }

    public class TablePanelEntityCollection<T> : List<T> where T : TablePanelEntity
    {
        internal Action Changed;
        public new void AddRange(IEnumerable<T> items) { base.AddRange(items); Changed?.Invoke(); }
        public new void Add(T item) { base.Add(item); Changed?.Invoke(); }
    }

    /// <summary>A table of relative and absolute rows and columns (a TableLayoutPanel underneath).</summary>
    public class TablePanel : TableLayoutPanel, ISupportInitialize
    {
        public TablePanel()
        {
            Columns.Changed = () => { ColumnStyles.Clear(); ColumnCount = Columns.Count; foreach (var c in Columns) ColumnStyles.Add(new ColumnStyle(c.SizeType, c.Size)); };
            Rows.Changed = () => { RowStyles.Clear(); RowCount = Rows.Count; foreach (var r in Rows) RowStyles.Add(new RowStyle(r.SizeType, r.Size)); };
        }
        public TablePanelEntityCollection<TablePanelColumn> Columns { get; } = new TablePanelEntityCollection<TablePanelColumn>();
        public TablePanelEntityCollection<TablePanelRow> Rows { get; } = new TablePanelEntityCollection<TablePanelRow>();
        public bool UseSkinIndents { get; set; }
        public void BeginInit() { }
        public void EndInit() { }
    }
}

namespace DevExpress.LookAndFeel
{
    public enum LookAndFeelStyle { Flat, UltraFlat, Style3D, Office2003, WindowsXP, Skin }

    public static class DXSkinColors
    {
        public static class ForeColors
        {
            /// <summary>
            /// Always the system text colour in this stub. DevExpress gives the active skin's
            /// colour.
            /// </summary>
            public static Color ControlText => SystemColors.ControlText;
        }
    }

    /// <summary>Look-and-feel settings: kept as values, nothing is painted differently.</summary>
    public class UserLookAndFeel
    {
        public static UserLookAndFeel Default { get; } = new UserLookAndFeel();
        public string SkinName { get; set; } = "DevExpress Style";
        public string ActiveSkinName => SkinName;
        public string ActiveSvgPaletteName { get; private set; } = "";
        public LookAndFeelStyle Style { get; set; } = LookAndFeelStyle.Skin;
        public bool UseDefaultLookAndFeel { get; set; } = true;
        public void SetSkinStyle(string skinName, string paletteName) { SkinName = skinName; ActiveSvgPaletteName = paletteName ?? ""; }
    }
}

namespace DevExpress.Skins
{
    /// <summary>Registered skin assemblies are remembered; skins are not painted.</summary>
    public class SkinManager
    {
        public static SkinManager Default { get; } = new SkinManager();
        internal List<System.Reflection.Assembly> RegisteredAssemblies { get; } = new List<System.Reflection.Assembly>();
        public void RegisterAssembly(System.Reflection.Assembly assembly) { if (assembly != null) RegisteredAssemblies.Add(assembly); }
    }
}

namespace DevExpress.UserSkins
{
    public static class BonusSkins
    {
        internal static bool Registered { get; private set; }
        public static void Register() { Registered = true; }
    }
}

namespace DevExpress.XtraSplashScreen
{
    /// <summary>Shows a wait form (the given type, or a small "Please wait" form) while work runs.</summary>
    public class SplashScreenManager : Component
    {
        readonly Form parent;
        readonly Type formType;
        Form waitForm;

        /// <summary>
        /// useFadeIn and useFadeOut are ignored in this stub. DevExpress fades the form in and out.
        /// </summary>
        public SplashScreenManager(Form parentForm, Type splashFormType, bool useFadeIn, bool useFadeOut)
        {
            parent = parentForm; formType = splashFormType;
        }

        public SplashScreenManager(ContainerControl parentControl, Type splashFormType, bool useFadeIn, bool useFadeOut, Type parentType)
        {
            parent = parentControl as Form ?? parentControl?.FindForm(); parentOwner = parentControl; formType = splashFormType;
        }

        readonly Control parentOwner;

        public int ClosingDelay { get; set; }
        internal bool IsSplashFormVisible => waitForm != null && waitForm.Visible;

        public void ShowWaitForm()
        {
            if (IsSplashFormVisible) return;
            waitForm = formType != null && typeof(Form).IsAssignableFrom(formType)
                ? (Form)Activator.CreateInstance(formType)
                : new Form { Text = "Please wait", FormBorderStyle = FormBorderStyle.FixedDialog, ControlBox = false, Size = new Size(240, 90),
                             Controls = { new Label { Text = "Loading...", Dock = DockStyle.Fill, TextAlign = ContentAlignment.MiddleCenter } } };
            var owner = parent ?? parentOwner?.FindForm();
            waitForm.StartPosition = owner != null ? FormStartPosition.CenterParent : FormStartPosition.CenterScreen;
            waitForm.ShowInTaskbar = false;
            waitForm.TopMost = true;
            // The wait form runs on the calling thread in this stub, so it repaints only when that
            // thread pumps messages. DevExpress shows it on a thread of its own.
            if (owner != null && owner.IsHandleCreated) waitForm.Show(owner); else waitForm.Show();
            waitForm.Update();
        }

        public void CloseWaitForm()
        {
            if (waitForm == null) return;
            if (ClosingDelay > 0) System.Threading.Thread.Sleep(ClosingDelay);
            waitForm.Close();
            waitForm.Dispose();
            waitForm = null;
        }
    }
}
