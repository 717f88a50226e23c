// Stands in for DevExpress (DevExpress.XtraGrid and its Views, Columns, Menu and Localization namespaces): a grid that
// shows its DataSource's rows in the view's columns (a DataGridView underneath), edits them and reports the focused row.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.Utils.Menu;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Localization;
using DevExpress.XtraGrid.Menu;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;

namespace DevExpress.XtraGrid
{
    public class GridControlViewCollection : List<BaseView>
    {
        public new void AddRange(IEnumerable<BaseView> views) => base.AddRange(views);
    }

    public class RepositoryItemCollection : List<RepositoryItem>
    {
        public new void AddRange(IEnumerable<RepositoryItem> items) => base.AddRange(items);
    }

    /// <summary>Hosts the main view; the rows of DataSource are shown in a DataGridView.</summary>
    public class GridControl : Control, ISupportInitialize
    {
        internal readonly DataGridView Grid = new DataGridView
        {
            Dock = DockStyle.Fill, AutoGenerateColumns = false, AllowUserToAddRows = false, AllowUserToDeleteRows = false,
            RowHeadersVisible = false, SelectionMode = DataGridViewSelectionMode.FullRowSelect, BackgroundColor = SystemColors.Window,
            AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill, BorderStyle = BorderStyle.None,
        };
        object dataSource;
        BaseView mainView;

        public GridControl()
        {
            Controls.Add(Grid);
            Grid.KeyDown += (s, e) => ProcessGridKey?.Invoke(this, e);
        }

        public object DataSource
        {
            get => dataSource;
            set { dataSource = value; (MainView as ColumnView)?.Bind(); }
        }

        public BaseView MainView
        {
            get => mainView;
            set { mainView = value; if (value != null) { value.GridControl = this; if (!ViewCollection.Contains(value)) ViewCollection.Add(value); (value as ColumnView)?.Attach(); } }
        }

        public GridControlViewCollection ViewCollection { get; } = new GridControlViewCollection();
        public RepositoryItemCollection RepositoryItems { get; } = new RepositoryItemCollection();
        public event KeyEventHandler ProcessGridKey;
        public void BeginUpdate() => mainView?.BeginUpdate();
        public void EndUpdate() => mainView?.EndUpdate();
        public void BeginInit() { }
        public void EndInit() => (MainView as ColumnView)?.Bind();
    }
}

namespace DevExpress.XtraGrid.Columns
{
    public class OptionsColumn
    {
        internal Action Changed;
        bool allowEdit = true, readOnly;
        public bool AllowEdit { get => allowEdit; set { allowEdit = value; Changed?.Invoke(); } }
        public bool ReadOnly { get => readOnly; set { readOnly = value; Changed?.Invoke(); } }
        public bool AllowSort { get; set; } = true;
    }

    public enum UnboundColumnType { Bound, Integer, Decimal, DateTime, String, Boolean, Object }

    /// <summary>A column of a view: the field it shows, its caption, place and width.</summary>
    public class GridColumn : Component
    {
        string caption, fieldName; bool visible; int visibleIndex = -1, width = 75, maxWidth;
        internal ColumnView View;
        public GridColumn() { OptionsColumn.Changed = Changed; }
        public string Name { get; set; }
        public string Caption { get => caption; set { caption = value; Changed(); } }
        public string FieldName { get => fieldName; set { fieldName = value; Changed(); } }
        public bool Visible { get => visible; set { visible = value; if (value && visibleIndex < 0) visibleIndex = View?.Columns.Count(c => c.visibleIndex >= 0) ?? 0; if (!value) visibleIndex = -1; Changed(); } }
        public int VisibleIndex { get => visibleIndex; set { visibleIndex = value; visible = value >= 0; Changed(); } }
        public int Width { get => width; set { width = value; Changed(); } }
        public int MinWidth { get; set; }
        public int MaxWidth { get => maxWidth; set { maxWidth = value; Changed(); } }
        public RepositoryItem ColumnEdit { get; set; }
        public UnboundColumnType UnboundType { get; set; }
        public OptionsColumn OptionsColumn { get; } = new OptionsColumn();
        internal string GetCaption() => string.IsNullOrEmpty(caption) ? fieldName : caption;
        void Changed() => View?.ColumnsChanged();
    }

    public class GridColumnCollection : List<GridColumn>
    {
        readonly ColumnView view;
        internal GridColumnCollection(ColumnView view) { this.view = view; }
        public GridColumn this[string fieldName] => this.FirstOrDefault(c => c.FieldName == fieldName) ?? this.FirstOrDefault(c => c.Name == fieldName);
        public new void Add(GridColumn column) { column.View = view; base.Add(column); view.ColumnsChanged(); }
        public void AddRange(GridColumn[] columns) { foreach (var c in columns) { c.View = view; base.Add(c); } view.ColumnsChanged(); }
    }
}

namespace DevExpress.XtraGrid.Views.Base
{
    public abstract class BaseView : Component, ISupportInitialize
    {
        int updateCount;
        public GridControl GridControl { get; set; }
        public string Name { get; set; }
        public void BeginUpdate() => updateCount++;
        public void EndUpdate() { if (updateCount > 0 && --updateCount == 0) OnEndUpdate(); }
        protected bool IsUpdating => updateCount > 0;
        protected virtual void OnEndUpdate() { }
        public virtual void RefreshData() { }
        public void BeginInit() => BeginUpdate();
        public void EndInit() => EndUpdate();
    }

    public delegate void FocusedRowChangedEventHandler(object sender, FocusedRowChangedEventArgs e);
    public class FocusedRowChangedEventArgs : EventArgs
    {
        public FocusedRowChangedEventArgs(int prevFocusedRowHandle, int focusedRowHandle) { PrevFocusedRowHandle = prevFocusedRowHandle; FocusedRowHandle = focusedRowHandle; }
        public int PrevFocusedRowHandle { get; }
        public int FocusedRowHandle { get; }
    }

    public delegate void CellValueChangedEventHandler(object sender, CellValueChangedEventArgs e);
    public class CellValueChangedEventArgs : EventArgs
    {
        public CellValueChangedEventArgs(int rowHandle, GridColumn column, object value) { RowHandle = rowHandle; Column = column; Value = value; }
        public int RowHandle { get; }
        public GridColumn Column { get; }
        public object Value { get; }
    }

    public delegate void CustomColumnDataEventHandler(object sender, CustomColumnDataEventArgs e);
    public class CustomColumnDataEventArgs : EventArgs
    {
        internal CustomColumnDataEventArgs(GridColumn column, int listSourceRowIndex, object row, object value, bool isGetData)
        { Column = column; ListSourceRowIndex = listSourceRowIndex; Row = row; Value = value; IsGetData = isGetData; }
        public GridColumn Column { get; }
        public int ListSourceRowIndex { get; }
        public object Row { get; }
        public object Value { get; set; }
        public bool IsGetData { get; }
        public bool IsSetData => !IsGetData;
    }

    public class ColumnViewOptionsBehavior
    {
        internal Action Changed;
        bool editable = true, readOnly, allowAddRows, allowDeleteRows;
        public bool Editable { get => editable; set { editable = value; Changed?.Invoke(); } }
        public bool ReadOnly { get => readOnly; set { readOnly = value; Changed?.Invoke(); } }
        public DefaultBoolean AllowAddRows { get => allowAddRows ? DefaultBoolean.True : DefaultBoolean.False; set { allowAddRows = value == DefaultBoolean.True; Changed?.Invoke(); } }
        public DefaultBoolean AllowDeleteRows { get => allowDeleteRows ? DefaultBoolean.True : DefaultBoolean.False; set { allowDeleteRows = value == DefaultBoolean.True; Changed?.Invoke(); } }
    }

    public class ColumnViewOptionsSelection
    {
        internal Action Changed;
        bool multiSelect;
        public bool MultiSelect { get => multiSelect; set { multiSelect = value; Changed?.Invoke(); } }
        public bool EnableAppearanceFocusedCell { get; set; } = true;
        public bool EnableAppearanceFocusedRow { get; set; } = true;
        public bool EnableAppearanceHideSelection { get; set; } = true;
        public bool UseIndicatorForSelection { get; set; } = true;
    }

    /// <summary>A view of rows and columns: binds the grid control's DataGridView to the data source.</summary>
    public abstract class ColumnView : BaseView
    {
        int focusedRowHandle = -1;
        bool bound;
        protected ColumnView()
        {
            Columns = new GridColumnCollection(this);
            OptionsBehavior.Changed = ApplyOptions;
            OptionsSelection.Changed = ApplyOptions;
        }

        public GridColumnCollection Columns { get; }
        public ColumnViewOptionsBehavior OptionsBehavior { get; } = new ColumnViewOptionsBehavior();
        public ColumnViewOptionsSelection OptionsSelection { get; } = new ColumnViewOptionsSelection();
        internal DataGridView Grid => GridControl?.Grid;

        public event FocusedRowChangedEventHandler FocusedRowChanged;
        public event CellValueChangedEventHandler CellValueChanged;
        public event CellValueChangedEventHandler CellValueChanging;
        public event CustomColumnDataEventHandler CustomUnboundColumnData;
        public event CancelEventHandler ShowingEditor;

        internal void Attach()
        {
            var g = Grid;
            if (g == null || bound) { Bind(); return; }
            bound = true;
            g.SelectionChanged += (s, e) => UpdateFocusedRow();
            g.CellBeginEdit += (s, e) => { var a = new CancelEventArgs(); ShowingEditor?.Invoke(this, a); e.Cancel = a.Cancel || !CanEdit(e.ColumnIndex); };
            g.CurrentCellDirtyStateChanged += (s, e) =>
            {
                if (g.CurrentCell == null || !g.IsCurrentCellDirty) return;
                // DataGridView raises CurrentCellDirtyStateChanged only when the cell first turns
                // dirty. So this stub raises CellValueChanging once per edit, while DevExpress
                // raises it on each change of the editor's value, such as each keystroke.
                CellValueChanging?.Invoke(this, new CellValueChangedEventArgs(g.CurrentCell.RowIndex, ColumnOf(g.CurrentCell.ColumnIndex), g.CurrentCell.EditedFormattedValue));
            };
            g.CellValueChanged += (s, e) =>
            {
                if (e.RowIndex < 0) return;
                CellValueChanged?.Invoke(this, new CellValueChangedEventArgs(e.RowIndex, ColumnOf(e.ColumnIndex), g.Rows[e.RowIndex].Cells[e.ColumnIndex].Value));
            };
            g.CellFormatting += (s, e) => OnCellFormatting(e);
            g.CellParsing += (s, e) =>
            {
                var column = ColumnOf(e.ColumnIndex);
                if (column == null || column.UnboundType == UnboundColumnType.Bound || e.RowIndex < 0) return;
                // ListSourceRowIndex here is the DataGridView row index. After the user sorts, it
                // can differ from the data-source index that DevExpress passes in this argument.
                CustomUnboundColumnData?.Invoke(this, new CustomColumnDataEventArgs(column, e.RowIndex, GetRow(e.RowIndex), e.Value, false));
                e.ParsingApplied = true;
            };
            g.CellContentClick += (s, e) => OnCellClick(e);
            g.DataError += (s, e) => e.ThrowException = false;
            Bind();
        }

        protected virtual void OnCellClick(DataGridViewCellEventArgs e) { }

        protected virtual void OnCellFormatting(DataGridViewCellFormattingEventArgs e)
        {
            var column = ColumnOf(e.ColumnIndex);
            if (column == null || e.RowIndex < 0) return;
            if (column.UnboundType != UnboundColumnType.Bound)
            {
                var args = new CustomColumnDataEventArgs(column, e.RowIndex, GetRow(e.RowIndex), null, true);
                CustomUnboundColumnData?.Invoke(this, args);
                e.Value = args.Value;
                e.FormattingApplied = !(e.Value is Image);
            }
            if (column.ColumnEdit is RepositoryItemHypertextLabel && e.Value is string s) { e.Value = HtmlText.Strip(s); e.FormattingApplied = true; }
        }

        internal GridColumn ColumnOf(int index) => index >= 0 && Grid != null && index < Grid.Columns.Count ? Grid.Columns[index].Tag as GridColumn : null;

        bool CanEdit(int columnIndex)
        {
            var column = ColumnOf(columnIndex);
            return OptionsBehavior.Editable && !OptionsBehavior.ReadOnly && (column == null || column.OptionsColumn.AllowEdit && !column.OptionsColumn.ReadOnly);
        }

        internal void ColumnsChanged() { if (!IsUpdating) BuildColumns(); }
        protected override void OnEndUpdate() => Bind();

        void ApplyOptions()
        {
            var g = Grid;
            if (g == null) return;
            g.ReadOnly = !OptionsBehavior.Editable || OptionsBehavior.ReadOnly;
            g.AllowUserToAddRows = OptionsBehavior.AllowAddRows == DefaultBoolean.True;
            g.AllowUserToDeleteRows = OptionsBehavior.AllowDeleteRows == DefaultBoolean.True;
            g.MultiSelect = OptionsSelection.MultiSelect;
            ApplyViewOptions(g);
        }

        protected virtual void ApplyViewOptions(DataGridView g) { }

        void BuildColumns()
        {
            var g = Grid;
            if (g == null) return;
            g.Columns.Clear();
            var columns = Columns.Where(c => c.Visible).OrderBy(c => c.VisibleIndex).ToList();
            // When the view has no columns, these generated columns exist only for this build and
            // are never added to Columns, so Columns stays empty. DevExpress adds the columns it
            // creates for a bound source to the view's Columns collection.
            if (Columns.Count == 0 && GridControl.DataSource != null)
                foreach (PropertyDescriptor p in ListBindingHelper.GetListItemProperties(GridControl.DataSource))
                    columns.Add(new GridColumn { FieldName = p.Name, Caption = p.DisplayName, View = this });
            foreach (var c in columns)
            {
                var dc = new DataGridViewTextBoxColumn
                {
                    Name = c.Name ?? c.FieldName, HeaderText = c.GetCaption(), DataPropertyName = c.UnboundType == UnboundColumnType.Bound ? c.FieldName : null,
                    Tag = c, MinimumWidth = Math.Max(2, c.MinWidth), FillWeight = Math.Max(1, c.Width),
                    ReadOnly = !c.OptionsColumn.AllowEdit || c.OptionsColumn.ReadOnly, SortMode = DataGridViewColumnSortMode.Automatic,
                };
                if (c.MaxWidth > 0) { dc.AutoSizeMode = DataGridViewAutoSizeColumnMode.None; dc.Width = Math.Min(c.Width, c.MaxWidth); }
                g.Columns.Add(dc);
            }
            ApplyOptions();
        }

        internal void Bind()
        {
            var g = Grid;
            if (g == null || IsUpdating) return;
            BuildColumns();
            g.DataSource = GridControl.DataSource;
            UpdateFocusedRow();
        }

        public override void RefreshData()
        {
            var g = Grid;
            if (g == null) return;
            // For an IBindingList source, this stub only repaints the grid and does not reload the
            // rows. DevExpress's RefreshData reloads the data for any source.
            if (GridControl.DataSource is IBindingList bl) { /* bound lists tell the grid themselves */ }
            else if (g.DataSource != null) { var ds = g.DataSource; g.DataSource = null; g.DataSource = ds; }
            g.Invalidate();
        }

        void UpdateFocusedRow()
        {
            int handle = Grid?.CurrentRow?.Index ?? -1;
            if (handle == focusedRowHandle) return;
            int prev = focusedRowHandle;
            focusedRowHandle = handle;
            FocusedRowChanged?.Invoke(this, new FocusedRowChangedEventArgs(prev, handle));
        }

        public int RowCount => Grid?.Rows.Count ?? 0;
        public int FocusedRowHandle
        {
            get => focusedRowHandle;
            set { var g = Grid; if (g != null && value >= 0 && value < g.Rows.Count && g.Columns.Count > 0) g.CurrentCell = g.Rows[value].Cells.Cast<DataGridViewCell>().First(c => c.Visible); }
        }
        public object DataSource => GridControl?.DataSource;
        public void RefreshRow(int rowHandle) { if (Grid != null && rowHandle >= 0 && rowHandle < Grid.Rows.Count) Grid.InvalidateRow(rowHandle); }
        public GridColumn FocusedColumn => ColumnOf(Grid?.CurrentCell?.ColumnIndex ?? -1);
        public bool IsEditing => Grid?.IsCurrentCellInEditMode ?? false;
        public object GetRow(int rowHandle) => Grid != null && rowHandle >= 0 && rowHandle < Grid.Rows.Count ? Grid.Rows[rowHandle].DataBoundItem : null;
        public object GetFocusedRow() => GetRow(focusedRowHandle);
        public int[] GetSelectedRows() => Grid == null ? new int[0] : Grid.SelectedRows.Cast<DataGridViewRow>().Select(r => r.Index).DefaultIfEmpty(focusedRowHandle).Where(i => i >= 0).OrderBy(i => i).ToArray();
        public void DeleteRow(int rowHandle)
        {
            var g = Grid;
            if (g == null || rowHandle < 0 || rowHandle >= g.Rows.Count) return;
            if (g.DataSource != null && ListBindingHelper.GetList(g.DataSource) is System.Collections.IList list && !list.IsReadOnly && !list.IsFixedSize)
                list.Remove(g.Rows[rowHandle].DataBoundItem);
            else g.Rows.RemoveAt(rowHandle);
        }
        public void CloseEditor() { if (Grid?.IsCurrentCellInEditMode == true) Grid.EndEdit(); }
    }
}

namespace DevExpress.XtraGrid.Views.Grid
{
    public enum DrawFocusRectStyle { None, CellFocus, RowFocus, RowFullFocus }
    public enum GridMenuType { User, Summary, Column, Group, Row, AutoFilter }

    public class GridOptionsView
    {
        internal Action Changed;
        bool showIndicator = true, columnHeaderAutoHeight, rowAutoHeight;
        public bool ShowIndicator { get => showIndicator; set { showIndicator = value; Changed?.Invoke(); } }
        /// <summary>
        /// No group panel or grouping exists in this stub, so ShowGroupPanel,
        /// ShowGroupExpandCollapseButtons and AllowGroup have no effect. DevExpress shows the group
        /// panel by default.
        /// </summary>
        public bool ShowGroupPanel { get; set; } = true;
        public bool ShowGroupExpandCollapseButtons { get; set; } = true;
        public DefaultBoolean ColumnHeaderAutoHeight { get => columnHeaderAutoHeight ? DefaultBoolean.True : DefaultBoolean.False; set { columnHeaderAutoHeight = value == DefaultBoolean.True; Changed?.Invoke(); } }
        public bool RowAutoHeight { get => rowAutoHeight; set { rowAutoHeight = value; Changed?.Invoke(); } }
    }

    public class GridOptionsCustomization
    {
        internal Action Changed;
        bool allowColumnMoving = true, allowColumnResizing = true, allowSort = true;
        public bool AllowColumnMoving { get => allowColumnMoving; set { allowColumnMoving = value; Changed?.Invoke(); } }
        public bool AllowColumnResizing { get => allowColumnResizing; set { allowColumnResizing = value; Changed?.Invoke(); } }
        public bool AllowSort { get => allowSort; set { allowSort = value; Changed?.Invoke(); } }
        public bool AllowFilter { get; set; } = true;
        public bool AllowGroup { get; set; } = true;
    }

    public class GridOptionsFilter
    {
        public bool AllowFilterEditor { get; set; } = true;
        public bool AllowMRUFilterList { get; set; } = true;
    }

    public class GridOptionsMenu
    {
        public bool EnableColumnMenu { get; set; } = true;
        public bool EnableFooterMenu { get; set; } = true;
        public bool EnableGroupPanelMenu { get; set; } = true;
        public DefaultBoolean ShowAddNewSummaryItem { get; set; }
        public bool ShowGroupSortSummaryItems { get; set; } = true;
    }

    public delegate void PopupMenuShowingEventHandler(object sender, PopupMenuShowingEventArgs e);
    public class PopupMenuShowingEventArgs : EventArgs
    {
        internal PopupMenuShowingEventArgs(GridMenuType menuType, DXPopupMenu menu, GridColumn column, Point point) { MenuType = menuType; Menu = menu; Column = column; Point = point; }
        public GridMenuType MenuType { get; }
        public DXPopupMenu Menu { get; set; }
        public GridColumn Column { get; }
        public Point Point { get; }
        public bool Allow { get; set; } = true;
    }

    public delegate void RowCellStyleEventHandler(object sender, RowCellStyleEventArgs e);
    public class RowCellStyleEventArgs : EventArgs
    {
        internal RowCellStyleEventArgs(int rowHandle, GridColumn column, AppearanceObject appearance) { RowHandle = rowHandle; Column = column; Appearance = appearance; }
        public int RowHandle { get; }
        public GridColumn Column { get; }
        public AppearanceObject Appearance { get; }
    }

    /// <summary>The table view: header menu, row styles, view options.</summary>
    public class GridView : ColumnView
    {
        public GridView() { OptionsView.Changed = () => { if (Grid != null) ApplyViewOptions(Grid); }; OptionsCustomization.Changed = OptionsView.Changed; }
        public GridView(GridControl grid) : this() { if (grid != null) grid.MainView = this; }

        public GridOptionsView OptionsView { get; } = new GridOptionsView();
        public GridOptionsCustomization OptionsCustomization { get; } = new GridOptionsCustomization();
        public GridOptionsFilter OptionsFilter { get; } = new GridOptionsFilter();
        public GridOptionsMenu OptionsMenu { get; } = new GridOptionsMenu();
        public DrawFocusRectStyle FocusRectStyle { get; set; } = DrawFocusRectStyle.CellFocus;
        public event PopupMenuShowingEventHandler PopupMenuShowing;
        public event RowCellStyleEventHandler RowCellStyle;

        bool hooked;
        protected override void ApplyViewOptions(DataGridView g)
        {
            g.RowHeadersVisible = OptionsView.ShowIndicator;
            g.AllowUserToOrderColumns = OptionsCustomization.AllowColumnMoving;
            g.AllowUserToResizeColumns = OptionsCustomization.AllowColumnResizing;
            g.ColumnHeadersHeightSizeMode = OptionsView.ColumnHeaderAutoHeight == DefaultBoolean.True ? DataGridViewColumnHeadersHeightSizeMode.AutoSize : DataGridViewColumnHeadersHeightSizeMode.EnableResizing;
            g.AutoSizeRowsMode = OptionsView.RowAutoHeight ? DataGridViewAutoSizeRowsMode.AllCells : DataGridViewAutoSizeRowsMode.None;
            if (OptionsView.RowAutoHeight) g.DefaultCellStyle.WrapMode = DataGridViewTriState.True;
            foreach (DataGridViewColumn c in g.Columns) if (!OptionsCustomization.AllowSort) c.SortMode = DataGridViewColumnSortMode.NotSortable;
            if (hooked) return;
            hooked = true;
            // Only a right click on a column header opens a menu, so PopupMenuShowing is raised
            // only with GridMenuType.Column. DevExpress also raises it for row, group panel and
            // footer menus.
            g.ColumnHeaderMouseClick += (s, e) => { if (e.Button == MouseButtons.Right && OptionsMenu.EnableColumnMenu) ShowColumnMenu(e.ColumnIndex, g.PointToClient(Cursor.Position)); };
        }

        /// <summary>The column header menu: sort and best fit items; PopupMenuShowing may hide or change them.</summary>
        void ShowColumnMenu(int columnIndex, Point point)
        {
            var g = Grid;
            var gridColumn = ColumnOf(columnIndex);
            // The menu holds just the two sort items and the two best-fit items. DevExpress's
            // column menu also offers entries such as clear sorting, group by this column, hide
            // the column and the column chooser.
            var menu = new GridViewColumnMenu(this);
            var loc = GridLocalizer.Active;
            var column = g.Columns[columnIndex];
            menu.Items.Add(new DXMenuItem(loc.GetLocalizedString(GridStringId.MenuColumnSortAscending), (s, e) => g.Sort(column, ListSortDirection.Ascending)));
            menu.Items.Add(new DXMenuItem(loc.GetLocalizedString(GridStringId.MenuColumnSortDescending), (s, e) => g.Sort(column, ListSortDirection.Descending)));
            menu.Items.Add(new DXMenuItem(loc.GetLocalizedString(GridStringId.MenuColumnBestFit), (s, e) => g.AutoResizeColumn(columnIndex)));
            menu.Items.Add(new DXMenuItem(loc.GetLocalizedString(GridStringId.MenuColumnBestFitAllColumns), (s, e) => g.AutoResizeColumns()));
            var args = new PopupMenuShowingEventArgs(GridMenuType.Column, menu, gridColumn, point);
            PopupMenuShowing?.Invoke(this, args);
            if (args.Allow && args.Menu != null) args.Menu.Show(g, point);
        }

        protected override void OnCellFormatting(DataGridViewCellFormattingEventArgs e)
        {
            base.OnCellFormatting(e);
            if (RowCellStyle == null || e.RowIndex < 0) return;
            var appearance = new AppearanceObject();
            RowCellStyle(this, new RowCellStyleEventArgs(e.RowIndex, ColumnOf(e.ColumnIndex), appearance));
            if (appearance.Options.UseBackColor && !appearance.BackColor.IsEmpty) e.CellStyle.BackColor = appearance.BackColor;
            if (appearance.Options.UseForeColor && !appearance.ForeColor.IsEmpty) e.CellStyle.ForeColor = appearance.ForeColor;
            if (appearance.Options.UseFont && appearance.Font != null) e.CellStyle.Font = appearance.Font;
        }

        protected override void OnCellClick(DataGridViewCellEventArgs e)
        {
            // A click on a markup cell opens its first link.
            var column = ColumnOf(e.ColumnIndex);
            if (!(column?.ColumnEdit is RepositoryItemHypertextLabel label) || e.RowIndex < 0) return;
            var text = Grid.Rows[e.RowIndex].Cells[e.ColumnIndex].Value as string;
            // DevExpress raises HyperlinkClick for the link under the mouse. This stub takes the
            // first link in the cell wherever the click lands, and raises nothing for a cell
            // without a link.
            var link = HtmlText.Links(text).FirstOrDefault();
            if (link != null) label.RaiseHyperlinkClick(this, new HyperlinkClickEventArgs { Link = link.Item1, Text = link.Item2 });
        }
    }
}

namespace DevExpress.XtraGrid.Views.BandedGrid
{
    /// <summary>
    /// The body is empty, so this view behaves exactly as GridView and shows no bands. DevExpress's
    /// BandedGridView groups columns under band headers.
    /// </summary>
    public class BandedGridView : GridView
    {
    }
}

namespace DevExpress.XtraGrid.Menu
{
    public class GridViewMenu : DXPopupMenu
    {
        public GridViewMenu(GridView view) { View = view; }
        public GridView View { get; }
    }

    public class GridViewColumnMenu : GridViewMenu
    {
        public GridViewColumnMenu(GridView view) : base(view) { }
    }
}

namespace DevExpress.XtraGrid.Localization
{
    public enum GridStringId { MenuColumnSortAscending, MenuColumnSortDescending, MenuColumnBestFit, MenuColumnBestFitAllColumns, MenuColumnGroupBox }

    /// <summary>The grid's English strings.</summary>
    public class GridLocalizer
    {
        public static GridLocalizer Active { get; set; } = new GridLocalizer();
        public virtual string GetLocalizedString(GridStringId id)
        {
            switch (id)
            {
                case GridStringId.MenuColumnSortAscending: return "Sort Ascending";
                case GridStringId.MenuColumnSortDescending: return "Sort Descending";
                case GridStringId.MenuColumnBestFit: return "Best Fit";
                case GridStringId.MenuColumnBestFitAllColumns: return "Best Fit (all columns)";
                case GridStringId.MenuColumnGroupBox: return "Show Group By Box";
                default: return id.ToString();
            }
        }
    }
}
