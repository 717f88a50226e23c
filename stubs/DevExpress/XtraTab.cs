// Stands in for DevExpress (DevExpress.XtraTab): a tab control (a Windows Forms TabControl underneath).
using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;

namespace DevExpress.XtraTab
{
    /// <summary>
    /// Imitates the tab control on top of the Windows Forms TabControl: SelectedPageChanged is
    /// raised from OnSelectedIndexChanged with the page seen before, and a false ShowTabHeader
    /// squeezes the headers into flat one-pixel buttons, restoring the saved item size when set
    /// back.
    /// </summary>
    public class XtraTabPage : TabPage
    {
        public XtraTabPage() { UseVisualStyleBackColor = true; }
    }

    public delegate void TabPageChangedEventHandler(object sender, TabPageChangedEventArgs e);
    public class TabPageChangedEventArgs : EventArgs
    {
        public TabPageChangedEventArgs(XtraTabPage prevPage, XtraTabPage page) { PrevPage = prevPage; Page = page; }
        public XtraTabPage PrevPage { get; }
        public XtraTabPage Page { get; }
    }

    public class XtraTabControl : TabControl, System.ComponentModel.ISupportInitialize
    {
        XtraTabPage previous;
        DefaultBoolean showTabHeader = DefaultBoolean.Default;
        Size shownItemSize;

        public BorderStyles BorderStyle { get; set; }
        public BorderStyles BorderStylePage { get; set; }
        public UserLookAndFeel LookAndFeel { get; } = new UserLookAndFeel();

        /// <summary>False hides the tab headers: the pages are then turned from code.</summary>
        public DefaultBoolean ShowTabHeader
        {
            get => showTabHeader;
            set
            {
                showTabHeader = value;
                if (value == DefaultBoolean.False)
                {
                    shownItemSize = ItemSize;
                    Appearance = TabAppearance.FlatButtons; ItemSize = new Size(0, 1); SizeMode = TabSizeMode.Fixed;
                }
                else if (!shownItemSize.IsEmpty)
                {
                    Appearance = TabAppearance.Normal; SizeMode = TabSizeMode.Normal; ItemSize = shownItemSize;
                }
            }
        }

        public XtraTabPage SelectedTabPage
        {
            get => SelectedTab as XtraTabPage;
            set { if (value != null) SelectedTab = value; }
        }

        public event TabPageChangedEventHandler SelectedPageChanged;

        protected override void OnSelectedIndexChanged(EventArgs e)
        {
            base.OnSelectedIndexChanged(e);
            var page = SelectedTabPage;
            if (page == previous) return;
            var prev = previous;
            previous = page;
            SelectedPageChanged?.Invoke(this, new TabPageChangedEventArgs(prev, page));
        }

        protected override void OnControlAdded(ControlEventArgs e)
        {
            base.OnControlAdded(e);
            if (previous == null) previous = SelectedTabPage;
        }

        public void BeginInit() { }
        public void EndInit() { }
    }
}
