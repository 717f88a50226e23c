// Stands in for DevExpress (DevExpress.XtraEditors.Repository, .Controls, .Mask, .Registrator, .ViewInfo, .Drawing,
// .DXErrorProvider): the editor settings, their item types and event arguments, and the radio-group internals
// that the Brivitro custom radio group derives from.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;

namespace DevExpress.XtraEditors.Repository
{
    /// <summary>The settings of an editor; a change is applied to the editor that owns them.</summary>
    public class RepositoryItem : Component, ISupportInitialize
    {
        bool readOnly;
        BorderStyles borderStyle;
        int initCount;
        internal BaseEdit OwnerEdit;
        internal event EventHandler Changed;

        public RepositoryItem() { Appearance.Changed += (s, e) => OnChanged(); }

        public virtual string EditorTypeName => GetType().Name.StartsWith("RepositoryItem") ? GetType().Name.Substring("RepositoryItem".Length) : GetType().Name;
        public string Name { get; set; }
        public AppearanceObject Appearance { get; } = new AppearanceObject();
        public UserLookAndFeel LookAndFeel { get; } = new UserLookAndFeel();
        public bool ReadOnly { get => readOnly; set { readOnly = value; OnChanged(); } }
        public BorderStyles BorderStyle { get => borderStyle; set { borderStyle = value; OnChanged(); } }
        public bool AllowFocused { get; set; } = true;
        public string NullText { get; set; }
        public DefaultBoolean AllowHtmlDraw { get; set; }

        protected void OnChanged() { if (initCount == 0) Changed?.Invoke(this, EventArgs.Empty); }
        public void BeginInit() => initCount++;
        public void EndInit() { if (initCount > 0 && --initCount == 0) OnChanged(); }
    }

    public class RepositoryItemTextEdit : RepositoryItem
    {
        bool useSystemPasswordChar; int maxLength; char passwordChar;
        public RepositoryItemTextEdit() { Mask.Changed = OnChanged; }
        public bool UseSystemPasswordChar { get => useSystemPasswordChar; set { useSystemPasswordChar = value; OnChanged(); } }
        public char PasswordChar { get => passwordChar; set { passwordChar = value; OnChanged(); } }
        public int MaxLength { get => maxLength; set { maxLength = value; OnChanged(); } }
        public Mask.MaskProperties Mask { get; } = new Mask.MaskProperties();
    }

    public class RepositoryItemButtonEdit : RepositoryItemTextEdit
    {
        public RepositoryItemButtonEdit() { Buttons.Changed = OnChanged; }
        public EditorButtonCollection Buttons { get; } = new EditorButtonCollection();
    }

    public class RepositoryItemMemoEdit : RepositoryItemTextEdit { }

    public class RepositoryItemLookUpEdit : RepositoryItemButtonEdit
    {
        object dataSource; string displayMember, valueMember; int dropDownRows = 7;
        public object DataSource { get => dataSource; set { dataSource = value; OnChanged(); } }
        public string DisplayMember { get => displayMember; set { displayMember = value; OnChanged(); } }
        public string ValueMember { get => valueMember; set { valueMember = value; OnChanged(); } }
        public int DropDownRows { get => dropDownRows; set { dropDownRows = value; OnChanged(); } }
        public LookUpColumnInfoCollection Columns { get; } = new LookUpColumnInfoCollection();
        public bool ShowFooter { get; set; } = true;
        public bool ShowHeader { get; set; } = true;
        public bool ShowLines { get; set; } = true;
    }

    public class RepositoryItemImageComboBox : RepositoryItemButtonEdit
    {
        public RepositoryItemImageComboBox() { Items.Changed = OnChanged; }
        public ImageComboBoxItemCollection Items { get; } = new ImageComboBoxItemCollection();
    }

    public class CheckBoxOptions
    {
        public CheckBoxStyle Style { get; set; }
    }

    public class RepositoryItemCheckEdit : RepositoryItem
    {
        string caption = "Check"; int radioGroupIndex = -1;
        public string Caption { get => caption; set { caption = value; OnChanged(); } }
        public int RadioGroupIndex { get => radioGroupIndex; set { radioGroupIndex = value; OnChanged(); } }
        public CheckBoxOptions CheckBoxOptions { get; } = new CheckBoxOptions();
    }

    public class RepositoryItemRadioGroup : RepositoryItem
    {
        public RepositoryItemRadioGroup() { Items.Changed = OnChanged; }
        public RadioGroupItemCollection Items { get; } = new RadioGroupItemCollection();
        /// <summary>
        /// Setting Columns raises no OnChanged here, unlike a change to Items, so an editor already
        /// shown is not told to lay out its items again. DevExpress rearranges the radio group when
        /// Columns changes.
        /// </summary>
        public int Columns { get; set; }
    }

    public class RepositoryItemPictureEdit : RepositoryItem
    {
        PictureSizeMode sizeMode; Padding padding;
        public PictureSizeMode SizeMode { get => sizeMode; set { sizeMode = value; OnChanged(); } }
        public Padding Padding { get => padding; set { padding = value; OnChanged(); } }
        public ContentAlignment PictureAlignment { get; set; } = ContentAlignment.MiddleCenter;
        public DefaultBoolean AllowScrollOnMouseWheel { get; set; }
        public DefaultBoolean AllowZoomOnMouseWheel { get; set; }
        public DefaultBoolean AllowZoom { get; set; }
        public CameraMenuItemVisibility ShowCameraMenuItem { get; set; }
        public bool ShowMenu { get; set; } = true;
    }

    public class RepositoryItemProgressBar : RepositoryItem
    {
        int maximum = 100, minimum, step = 10;
        public int Maximum { get => maximum; set { maximum = value; OnChanged(); } }
        public int Minimum { get => minimum; set { minimum = value; OnChanged(); } }
        public int Step { get => step; set { step = value; OnChanged(); } }
        public Color StartColor { get; set; }
        public Color EndColor { get; set; }
        public bool ShowTitle { get; set; }
        public ProgressViewStyle ProgressViewStyle { get; set; }
    }

    public class RepositoryItemMarqueeProgressBar : RepositoryItem { }

    /// <summary>A grid cell shown as text with simple markup (tags are dropped when shown).</summary>
    public class RepositoryItemHypertextLabel : RepositoryItem
    {
        public event HyperlinkClickEventHandler HyperlinkClick;
        internal void RaiseHyperlinkClick(object sender, HyperlinkClickEventArgs e) => HyperlinkClick?.Invoke(sender, e);
    }
}

namespace DevExpress.XtraEditors.Controls
{
    public enum BorderStyles { Default, NoBorder, Simple, Flat, HotFlat, UltraFlat, Style3D, Office2003 }
    public enum ButtonPredefines { Glyph, Ellipsis, Combo, Close, Delete, OK, Plus, Minus, Search, Clear }
    public enum CameraMenuItemVisibility { Auto, Always, Never }
    public enum PictureSizeMode { Clip, Stretch, Zoom, StretchHorizontal, StretchVertical, Squeeze }
    public enum ProgressViewStyle { Broken, Solid }
    public enum CheckBoxStyle { Default, CheckBox, Radio, SvgRadioButton1, SvgRadioButton2, SvgCheckBox1, Custom }

    public class EditorButtonImageOptions { public Image Image { get; set; } }

    public class EditorButton
    {
        public EditorButton() : this(ButtonPredefines.Ellipsis) { }
        public EditorButton(ButtonPredefines kind) { Kind = kind; }
        string caption; bool visible = true, enabled = true;
        internal Action Changed;
        /// <summary>
        /// Setting Kind raises no Changed notice here, unlike Caption, Visible and Enabled, so the
        /// owning item is not told. DevExpress updates the button when its Kind changes.
        /// </summary>
        public ButtonPredefines Kind { get; set; }
        public string Caption { get => caption; set { caption = value; Changed?.Invoke(); } }
        public bool Visible { get => visible; set { visible = value; Changed?.Invoke(); } }
        public bool Enabled { get => enabled; set { enabled = value; Changed?.Invoke(); } }
        public object Tag { get; set; }
        public EditorButtonImageOptions ImageOptions { get; } = new EditorButtonImageOptions();
        internal string DisplayText => !string.IsNullOrEmpty(Caption) ? Caption : ImageOptions.Image != null ? "" :
            Kind == ButtonPredefines.Combo ? "▾" : Kind == ButtonPredefines.Ellipsis ? "..." : Kind == ButtonPredefines.Close || Kind == ButtonPredefines.Delete || Kind == ButtonPredefines.Clear ? "×" :
            Kind == ButtonPredefines.Plus ? "+" : Kind == ButtonPredefines.Minus ? "-" : Kind == ButtonPredefines.OK ? "OK" : "...";
    }

    /// <summary>A list that tells its owner when it changes.</summary>
    public class ChangingList<T> : List<T>
    {
        internal Action Changed;
        public new void Add(T item) { base.Add(item); Changed?.Invoke(); }
        public new void AddRange(IEnumerable<T> items) { base.AddRange(items); Changed?.Invoke(); }
        public new void Clear() { base.Clear(); Changed?.Invoke(); }
        public new bool Remove(T item) { bool r = base.Remove(item); Changed?.Invoke(); return r; }
        public new void Insert(int index, T item) { base.Insert(index, item); Changed?.Invoke(); }
        public new void RemoveAt(int index) { base.RemoveAt(index); Changed?.Invoke(); }
    }

    public class EditorButtonCollection : ChangingList<EditorButton>
    {
        public new void Add(EditorButton button) { button.Changed = () => Changed?.Invoke(); base.Add(button); }
        public new void AddRange(IEnumerable<EditorButton> buttons) { var list = buttons.ToList(); foreach (var b in list) b.Changed = () => Changed?.Invoke(); base.AddRange(list); }
    }

    public class LookUpColumnInfo
    {
        public LookUpColumnInfo() { }
        public LookUpColumnInfo(string fieldName) { FieldName = fieldName; }
        public LookUpColumnInfo(string fieldName, string caption) { FieldName = fieldName; Caption = caption; }
        public LookUpColumnInfo(string fieldName, string caption, int width) : this(fieldName, caption) { Width = width; }
        public string FieldName { get; set; }
        public string Caption { get; set; }
        public int Width { get; set; }
        public bool Visible { get; set; } = true;
    }

    public class LookUpColumnInfoCollection : ChangingList<LookUpColumnInfo> { }

    public class RadioGroupItem
    {
        public RadioGroupItem() { }
        public RadioGroupItem(object value, string description) { Value = value; Description = description; }
        public RadioGroupItem(object value, string description, bool enabled) : this(value, description) { Enabled = enabled; }
        public object Value { get; set; }
        public string Description { get; set; }
        public bool Enabled { get; set; } = true;
    }

    public class RadioGroupItemCollection : ChangingList<RadioGroupItem> { }

    public class ImageComboBoxItem
    {
        public ImageComboBoxItem() { }
        public ImageComboBoxItem(string description, object value, int imageIndex = -1) { Description = description; Value = value; ImageIndex = imageIndex; }
        public string Description { get; set; }
        public object Value { get; set; }
        public int ImageIndex { get; set; }
        public override string ToString() => Description ?? Value?.ToString() ?? "";
    }

    public class ImageComboBoxItemCollection : ChangingList<ImageComboBoxItem> { }

    public delegate void ButtonPressedEventHandler(object sender, ButtonPressedEventArgs e);
    public class ButtonPressedEventArgs : EventArgs
    {
        public ButtonPressedEventArgs(EditorButton button) { Button = button; }
        public EditorButton Button { get; }
    }

    public delegate void ChangingEventHandler(object sender, ChangingEventArgs e);
    public class ChangingEventArgs : CancelEventArgs
    {
        public ChangingEventArgs(object oldValue, object newValue) { OldValue = oldValue; NewValue = newValue; }
        public object OldValue { get; }
        public object NewValue { get; set; }
    }

    public delegate void ConvertEditValueEventHandler(object sender, ConvertEditValueEventArgs e);
    public class ConvertEditValueEventArgs : EventArgs
    {
        public ConvertEditValueEventArgs(object value) { Value = value; }
        public object Value { get; set; }
        public bool Handled { get; set; }
    }
}

namespace DevExpress.XtraEditors.Mask
{
    public enum MaskType { None, DateTime, DateTimeAdvancingCaret, Numeric, RegEx, Regular, Simple, Custom }

    public class MaskProperties
    {
        MaskType maskType; string editMask;
        internal Action Changed;
        public MaskType MaskType { get => maskType; set { maskType = value; Changed?.Invoke(); } }
        public string EditMask { get => editMask; set { editMask = value; Changed?.Invoke(); } }
        public bool ShowPlaceHolders { get; set; } = true;
    }
}

namespace DevExpress.XtraEditors.Registrator
{
    /// <summary>Names the static method that registers a custom repository item.</summary>
    [AttributeUsage(AttributeTargets.Class)]
    public class UserRepositoryItemAttribute : Attribute
    {
        public UserRepositoryItemAttribute(string registerMethodName) { RegisterMethodName = registerMethodName; }
        public string RegisterMethodName { get; }
    }

    /// <summary>An editor name with its control, repository item, view info and painter types.</summary>
    public class EditorClassInfo
    {
        public EditorClassInfo(string name, Type editorType, Type repositoryType, Type viewInfoType, object painter, bool designTimeVisible, Image image)
        {
            Name = name; EditorType = editorType; RepositoryType = repositoryType; ViewInfoType = viewInfoType; Painter = painter;
            DesignTimeVisible = designTimeVisible; Image = image;
        }
        public string Name { get; }
        public Type EditorType { get; }
        public Type RepositoryType { get; }
        public Type ViewInfoType { get; }
        public object Painter { get; }
        public bool DesignTimeVisible { get; }
        public Image Image { get; }
    }

    public class EditorClassInfoCollection : List<EditorClassInfo>
    {
        /// <summary>The entry registered for this editor type, else the last one registered under the name.</summary>
        internal EditorClassInfo Find(Type editorType, string name)
        {
            lock (this)
                return this.LastOrDefault(i => i.EditorType == editorType) ?? this.LastOrDefault(i => i.Name == name && editorType.IsAssignableFrom(i.EditorType));
        }
        public new void Add(EditorClassInfo info) { lock (this) base.Add(info); }
    }

    public class EditorRegistrationInfo
    {
        public static EditorRegistrationInfo Default { get; } = new EditorRegistrationInfo();
        public EditorClassInfoCollection Editors { get; } = new EditorClassInfoCollection();
    }
}

namespace DevExpress.XtraEditors.ViewInfo
{
    using DevExpress.XtraEditors.Repository;

    /// <summary>Where one radio item's glyph and caption lie.</summary>
    public class RadioGroupItemViewInfo
    {
        public RadioGroupItemViewInfo(RadioGroupItem item, int index) { Item = item; Index = index; }
        public RadioGroupItem Item { get; }
        public int Index { get; }
        public string Caption => Item.Description;
        public Rectangle Bounds { get; set; }
        public Rectangle GlyphRect { get; set; }
        public Rectangle CaptionRect { get; set; }
    }

    /// <summary>Lays out the items of a radio group: one row, the items sharing the width equally.</summary>
    public class RadioGroupViewInfo
    {
        public RadioGroupViewInfo(RepositoryItem item) { Item = item; }
        public RepositoryItem Item { get; }
        public List<RadioGroupItemViewInfo> ItemsInfo { get; } = new List<RadioGroupItemViewInfo>();
        public Rectangle Bounds { get; private set; }
        public Font Font { get; private set; } = Control.DefaultFont;

        internal void Calc(Control owner)
        {
            Bounds = owner.ClientRectangle;
            Font = owner.Font;
            CalcRadioGroupItemsInfo();
        }

        protected virtual void CalcRadioGroupItemsInfo()
        {
            ItemsInfo.Clear();
            var items = (Item as RepositoryItemRadioGroup)?.Items;
            if (items == null || items.Count == 0) return;
            var glyph = new Size(13, 13);
            int columns = (Item as RepositoryItemRadioGroup).Columns > 0 ? (Item as RepositoryItemRadioGroup).Columns : items.Count;
            int rows = (items.Count + columns - 1) / columns;
            int cellWidth = Math.Max(1, Bounds.Width / columns), cellHeight = Math.Max(Font.Height + 4, Bounds.Height / rows);
            for (int i = 0; i < items.Count; i++)
            {
                var cell = new Rectangle(Bounds.X + (i % columns) * cellWidth, Bounds.Y + (i / columns) * cellHeight, cellWidth, cellHeight);
                int textWidth = TextRenderer.MeasureText(items[i].Description ?? "", Font).Width;
                var info = new RadioGroupItemViewInfo(items[i], i)
                {
                    Bounds = cell,
                    GlyphRect = new Rectangle(cell.X + 2, cell.Y + (cell.Height - glyph.Height) / 2, glyph.Width, glyph.Height),
                    CaptionRect = new Rectangle(cell.X + 2 + glyph.Width + 3, cell.Y + (cell.Height - Font.Height) / 2, textWidth, Font.Height),
                };
                ItemsInfo.Add(info);
            }
        }
    }
}

namespace DevExpress.XtraEditors.Drawing
{
    using DevExpress.Utils.Drawing;
    using DevExpress.XtraEditors.ViewInfo;

    /// <summary>Paints the items of a radio group where its view info placed them.</summary>
    public class RadioGroupPainter
    {
        readonly CheckObjectPainter checkPainter = new CheckObjectPainter();

        internal void Draw(Graphics g, RadioGroupViewInfo viewInfo, int selectedIndex, Color foreColor, Font font, bool enabled)
        {
            foreach (var item in viewInfo.ItemsInfo)
            {
                checkPainter.DrawGlyph(g, item.GlyphRect, true, item.Index == selectedIndex);
                TextRenderer.DrawText(g, item.Caption ?? "", font, item.CaptionRect, enabled && item.Item.Enabled ? foreColor : SystemColors.GrayText,
                    TextFormatFlags.SingleLine | TextFormatFlags.VerticalCenter | TextFormatFlags.NoPadding);
            }
        }
    }
}

namespace DevExpress.XtraEditors.DXErrorProvider
{
    public enum ErrorType { None, Default, Information, Warning, Critical, User1, User2, User3, User4, User5, User6, User7, User8, User9 }

    public class ErrorInfo
    {
        public string ErrorText { get; set; }
        public ErrorType ErrorType { get; set; }
    }

    /// <summary>Implemented by data objects that report their own errors per property.</summary>
    public interface IDXDataErrorInfo
    {
        void GetPropertyError(string propertyName, ErrorInfo info);
        void GetError(ErrorInfo info);
    }

    /// <summary>Shows an error icon and text beside a control (a Windows Forms ErrorProvider underneath).</summary>
    public class DXErrorProvider : Component, ISupportInitialize
    {
        /// <summary>
        /// Errors come only from SetError calls. This stub has no DataSource and never asks
        /// IDXDataErrorInfo objects for their errors, which DevExpress's DXErrorProvider does when
        /// it is bound to data.
        /// </summary>
        readonly ErrorProvider provider = new ErrorProvider { BlinkStyle = ErrorBlinkStyle.NeverBlink };
        readonly Dictionary<Control, ErrorType> errors = new Dictionary<Control, ErrorType>();

        public DXErrorProvider() { }
        public DXErrorProvider(IContainer container) { container?.Add(this); }

        public void SetError(Control control, string errorText) => SetError(control, errorText, ErrorType.Default);
        /// <summary>
        /// Every error type gets the same Windows Forms error icon here, because the type is only
        /// stored in the dictionary. DevExpress's DXErrorProvider shows a different icon for
        /// warning, information and critical errors.
        /// </summary>
        public void SetError(Control control, string errorText, ErrorType errorType)
        {
            if (control == null) return;
            if (string.IsNullOrEmpty(errorText) || errorType == ErrorType.None) { errors.Remove(control); provider.SetError(control, ""); return; }
            errors[control] = errorType;
            provider.SetIconAlignment(control, ErrorIconAlignment.MiddleRight);
            provider.SetError(control, errorText);
        }


        public void ClearErrors()
        {
            foreach (var c in errors.Keys.ToList()) provider.SetError(c, "");
            errors.Clear();
        }

        public void BeginInit() { }
        public void EndInit() { }
        protected override void Dispose(bool disposing) { if (disposing) provider.Dispose(); base.Dispose(disposing); }
    }
}
