// Stands in for DevExpress (DevExpress.XtraWizard): a wizard that shows one page at a time and turns the pages with
// its Back / Next / Finish / Cancel buttons, raising the events and honouring AllowNext / AllowBack.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace DevExpress.XtraWizard
{
    /// <summary>
    /// Builds the wizard from plain panels: a header strip for inner pages, a side picture and a
    /// text label for welcome and completion pages, a page area, and a button bar laid out from the
    /// right edge. Pages reach the page area through Pages.Add or through Controls, and the first
    /// page attached to an empty wizard is shown without raising SelectedPageChanged. Show leaves
    /// only the chosen page visible and refreshes the header and buttons; the pages' own setters
    /// also refresh them through their Wizard back-reference. Next on a completion page or the last
    /// page raises FinishClick and closes the form unless cancelled. Otherwise Next and Back step
    /// one index, unless a handler set Handled or changed the page. Cancel can first validate the
    /// form's children, then raises CancelClick and closes the form unless cancelled.
    /// </summary>
    public enum Direction { Forward, Backward }

    public delegate void WizardCommandButtonClickEventHandler(object sender, WizardCommandButtonClickEventArgs e);
    public class WizardCommandButtonClickEventArgs : EventArgs
    {
        public WizardCommandButtonClickEventArgs(BaseWizardPage page) { Page = page; }
        public BaseWizardPage Page { get; }
        public bool Handled { get; set; }
    }

    public delegate void WizardPageChangedEventHandler(object sender, WizardPageChangedEventArgs e);
    public class WizardPageChangedEventArgs : EventArgs
    {
        public WizardPageChangedEventArgs(BaseWizardPage prevPage, BaseWizardPage page, Direction direction) { PrevPage = prevPage; Page = page; Direction = direction; }
        public BaseWizardPage PrevPage { get; }
        public BaseWizardPage Page { get; }
        public Direction Direction { get; }
    }

    /// <summary>A page: a panel holding the page's controls, with its title texts.</summary>
    public class BaseWizardPage : Panel
    {
        bool allowNext = true, allowBack = true, allowCancel = true;
        string descriptionText;
        internal WizardControl Wizard;
        public BaseWizardPage() { Visible = false; }
        public bool AllowNext { get => allowNext; set { allowNext = value; Wizard?.UpdateButtons(); } }
        public bool AllowBack { get => allowBack; set { allowBack = value; Wizard?.UpdateButtons(); } }
        public bool AllowCancel { get => allowCancel; set { allowCancel = value; Wizard?.UpdateButtons(); } }
        public string DescriptionText { get => descriptionText; set { descriptionText = value; Wizard?.UpdateHeader(); } }
        protected override void OnTextChanged(EventArgs e) { base.OnTextChanged(e); Wizard?.UpdateHeader(); }
        internal virtual bool IsExterior => false;
        internal virtual string BodyText => null;
    }

    public class WizardPage : BaseWizardPage { }

    public class WelcomeWizardPage : BaseWizardPage
    {
        string introductionText, proceedText = "To continue, click Next.";
        public string IntroductionText { get => introductionText; set { introductionText = value; Wizard?.UpdateHeader(); } }
        public string ProceedText { get => proceedText; set { proceedText = value; Wizard?.UpdateHeader(); } }
        internal override bool IsExterior => true;
        internal override string BodyText => introductionText;
    }

    public class CompletionWizardPage : BaseWizardPage
    {
        string finishText, proceedText = "To close this wizard, click Finish.";
        public string FinishText { get => finishText; set { finishText = value; Wizard?.UpdateHeader(); } }
        public string ProceedText { get => proceedText; set { proceedText = value; Wizard?.UpdateHeader(); } }
        internal override bool IsExterior => true;
        internal override string BodyText => finishText;
    }

    public class WizardPageCollection : List<BaseWizardPage>
    {
        readonly WizardControl owner;
        internal WizardPageCollection(WizardControl owner) { this.owner = owner; }
        public new void Add(BaseWizardPage page) { base.Add(page); owner.Attach(page); }
        public void AddRange(BaseWizardPage[] pages) { foreach (var p in pages) Add(p); }
    }

    public class WizardControl : Control, ISupportInitialize
    {
        // The programs reach this field by reflection (to focus it), so it keeps this name and type.
        private BaseButton btnNext;
        private BaseButton btnPrev;
        private BaseButton btnCancel;
        private readonly Panel buttonBar = new Panel { Dock = DockStyle.Bottom, Height = 44 };
        private readonly Panel header = new Panel { Dock = DockStyle.Top, Height = 62 };
        private readonly Label headerTitle = new Label { AutoSize = false, Location = new Point(16, 8), Height = 20 };
        private readonly Label headerDescription = new Label { AutoSize = false, Location = new Point(28, 30), Height = 28 };
        private readonly PictureBox sideImage = new PictureBox { Dock = DockStyle.Left, SizeMode = PictureBoxSizeMode.StretchImage };
        private readonly Label exteriorText = new Label { Dock = DockStyle.Top, AutoSize = false };
        private readonly Panel body = new Panel { Dock = DockStyle.Fill };
        private BaseWizardPage selectedPage;
        private int imageWidth = 164;

        public WizardControl()
        {
            Pages = new WizardPageCollection(this);
            btnPrev = new SimpleButton { Text = "< Back", Size = new Size(75, 23) };
            btnNext = new SimpleButton { Text = "Next >", Size = new Size(75, 23) };
            btnCancel = new SimpleButton { Text = "Cancel", Size = new Size(75, 23) };
            btnPrev.Click += (s, e) => OnPrevClick();
            btnNext.Click += (s, e) => OnNextClick();
            btnCancel.Click += (s, e) => OnCancelClick();
            buttonBar.Controls.AddRange(new Control[] { btnPrev, btnNext, btnCancel });
            buttonBar.Resize += (s, e) => PlaceButtons();
            // Again after the form scales its controls to its font (the buttons grow with it).
            buttonBar.Layout += (s, e) => PlaceButtons();
            header.Controls.AddRange(new Control[] { headerTitle, headerDescription });
            header.Resize += (s, e) => { headerTitle.Width = header.Width - 24; headerDescription.Width = header.Width - 36; };
            headerTitle.Font = new Font(Font, FontStyle.Bold);
            header.Paint += (s, e) => e.Graphics.DrawLine(SystemPens.ControlDark, 0, header.Height - 1, header.Width, header.Height - 1);
            buttonBar.Paint += (s, e) => e.Graphics.DrawLine(SystemPens.ControlDark, 0, 0, buttonBar.Width, 0);
            sideImage.Width = imageWidth;
            base.Controls.Add(body);
            base.Controls.Add(header);
            base.Controls.Add(sideImage);
            base.Controls.Add(buttonBar);
            Size = new Size(500, 392);
        }

        public WizardPageCollection Pages { get; }
        public Image Image { get => sideImage.Image; set => sideImage.Image = value; }
        public int ImageWidth { get => imageWidth; set { imageWidth = value; sideImage.Width = value; } }
        public bool CancelButtonCausesValidation { get; set; }
        internal string FinishText { get; set; } = "&Finish";

        public event WizardCommandButtonClickEventHandler NextClick;
        public event WizardCommandButtonClickEventHandler PrevClick;
        public event CancelEventHandler FinishClick;
        public event CancelEventHandler CancelClick;
        public event WizardPageChangedEventHandler SelectedPageChanged;

        internal void Attach(BaseWizardPage page)
        {
            Adopt(page);
            page.Visible = false;
            if (selectedPage == null) Show(page, null, Direction.Forward, false);
        }

        protected override void OnControlAdded(ControlEventArgs e)
        {
            base.OnControlAdded(e);
            // The designer adds the pages to Controls as well: they go into the page area.
            if (e.Control is BaseWizardPage page)
            {
                Adopt(page);
                page.Visible = page == selectedPage;
            }
        }

        /// <summary>Makes the page one of this wizard's, filling the page area.</summary>
        void Adopt(BaseWizardPage page)
        {
            page.Wizard = this;
            if (page.Parent != body) body.Controls.Add(page);
            page.Dock = DockStyle.Fill;
        }


        public BaseWizardPage SelectedPage
        {
            get => selectedPage;
            set
            {
                if (value == null || value == selectedPage) return;
                int from = Pages.IndexOf(selectedPage), to = Pages.IndexOf(value);
                Show(value, selectedPage, to >= from ? Direction.Forward : Direction.Backward, true);
            }
        }

        public int SelectedPageIndex { get => Pages.IndexOf(selectedPage); set { if (value >= 0 && value < Pages.Count) SelectedPage = Pages[value]; } }

        void Show(BaseWizardPage page, BaseWizardPage prev, Direction direction, bool raise)
        {
            Adopt(page);
            selectedPage = page;
            foreach (var p in body.Controls.OfType<BaseWizardPage>()) p.Visible = p == page;
            UpdateHeader();
            UpdateButtons();
            if (raise) SelectedPageChanged?.Invoke(this, new WizardPageChangedEventArgs(prev, page, direction));
        }

        internal void UpdateHeader()
        {
            var page = selectedPage;
            if (page == null) return;
            bool exterior = page.IsExterior;
            header.Visible = !exterior;
            sideImage.Visible = exterior && Image != null;
            headerTitle.Text = page.Text;
            headerDescription.Text = page.DescriptionText;
            if (exterior)
            {
                string proceed = (page as WelcomeWizardPage)?.ProceedText ?? (page as CompletionWizardPage)?.ProceedText;
                exteriorText.Text = page.Text + Environment.NewLine + Environment.NewLine + page.BodyText + Environment.NewLine + Environment.NewLine + proceed;
                exteriorText.Height = Math.Max(60, TextRenderer.MeasureText(exteriorText.Text, Font, new Size(Math.Max(100, body.Width), 0), TextFormatFlags.WordBreak).Height + 8);
                if (exteriorText.Parent != page) page.Controls.Add(exteriorText);
                exteriorText.SendToBack();
            }
        }

        bool IsLast(BaseWizardPage page) => page is CompletionWizardPage || Pages.IndexOf(page) == Pages.Count - 1;

        internal void UpdateButtons()
        {
            var page = selectedPage;
            if (page == null) return;
            btnPrev.Enabled = page.AllowBack && Pages.IndexOf(page) > 0;
            btnNext.Enabled = page.AllowNext;
            btnNext.Text = IsLast(page) ? FinishText : "Next >";
            btnCancel.Enabled = page.AllowCancel;
        }

        void PlaceButtons()
        {
            int y = (buttonBar.Height - btnNext.Height) / 2, x = buttonBar.Width - 12 - btnCancel.Width;
            btnCancel.Location = new Point(x, y);
            btnNext.Location = new Point(x - 12 - btnNext.Width, y);
            btnPrev.Location = new Point(btnNext.Left - 6 - btnPrev.Width, y);
        }

        void OnNextClick()
        {
            var page = selectedPage;
            if (page == null || !page.AllowNext) return;
            if (IsLast(page))
            {
                var e = new CancelEventArgs();
                FinishClick?.Invoke(this, e);
                if (!e.Cancel) FindForm()?.Close();
                return;
            }
            var args = new WizardCommandButtonClickEventArgs(page);
            NextClick?.Invoke(this, args);
            if (args.Handled || selectedPage != page) return;
            int i = Pages.IndexOf(page);
            if (i + 1 < Pages.Count) Show(Pages[i + 1], page, Direction.Forward, true);
        }

        void OnPrevClick()
        {
            var page = selectedPage;
            if (page == null || !page.AllowBack) return;
            var args = new WizardCommandButtonClickEventArgs(page);
            PrevClick?.Invoke(this, args);
            if (args.Handled || selectedPage != page) return;
            int i = Pages.IndexOf(page);
            if (i > 0) Show(Pages[i - 1], page, Direction.Backward, true);
        }

        void OnCancelClick()
        {
            if (CancelButtonCausesValidation && !(FindForm()?.ValidateChildren() ?? true)) return;
            var e = new CancelEventArgs();
            CancelClick?.Invoke(this, e);
            if (!e.Cancel) FindForm()?.Close();
        }

        public void BeginInit() { }
        public void EndInit() { }
    }
}
