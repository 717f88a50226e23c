/*
 * Shows an installer progress screen. A picture box cycles through a shuffled list of image URLs
 * on a timer, while the title label, the progress bars and the status label follow events raised
 * by CartoonProgressControlService. Callers hold the service and call SetTitle, Report or
 * ReportUnmeasurable; the control subscribes in its constructor and updates its widgets in the
 * handlers. Hovering over the image can pause the rotation when the service's LockCartoonOnHover
 * is set.
 */
using DevExpress.XtraEditors;
using Brivitro.Web.Installer.Tools;
using Brivitro.Web.Installer.Views.Progress.Events;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace Brivitro.Web.Installer.Views.CartoonProgress
{
    public partial class CartoonProgressControl : UserControl
    {
        /// <summary>
        /// RandomizeCartoons replaces this list once; only the order changes, not the content.
        /// </summary>
        private IList<string> cartoonUrls = new List<string>
        {
            "https://cdn.example/asset/img/installer/cartoons/alt/cartoon-01.png",
            "https://cdn.example/asset/img/installer/cartoons/alt/cartoon-02.png",
            "https://cdn.example/asset/img/installer/cartoons/alt/cartoon-03.png",
            "https://cdn.example/asset/img/installer/cartoons/alt/cartoon-04.png",
            "https://cdn.example/asset/img/installer/cartoons/alt/cartoon-05.png",
            "https://cdn.example/asset/img/installer/cartoons/alt/cartoon-06.png",
            "https://cdn.example/asset/img/installer/cartoons/alt/cartoon-07.png",
            "https://cdn.example/asset/img/installer/cartoons/alt/cartoon-08.png",
            "https://cdn.example/asset/img/installer/cartoons/alt/cartoon-09.png",
            "https://cdn.example/asset/img/installer/cartoons/alt/cartoon-10.png",
            "https://cdn.example/asset/img/installer/cartoons/alt/cartoon-11.png",
            "https://cdn.example/asset/img/installer/cartoons/alt/cartoon-12.png",
            "https://cdn.example/asset/img/installer/cartoons/alt/cartoon-13.png",
            "https://cdn.example/asset/img/installer/cartoons/alt/cartoon-14.png",
            "https://cdn.example/asset/img/installer/cartoons/alt/cartoon-15.png",
            "https://cdn.example/asset/img/installer/cartoons/alt/cartoon-16.png",
            "https://cdn.example/asset/img/installer/cartoons/alt/cartoon-17.png"
        };

        public CartoonProgressControlService ViewService { get; }

        public CartoonProgressControl(CartoonProgressControlService viewService)
        {
            // This must run first, because the handlers and NextCartoon use controls that the
            // designer creates.
            InitializeComponent();
            ViewService = viewService;
            ViewService.TitleChanged += OnTitleChanged!;
            ViewService.PercentageChanged += OnPercentageChanged!;
            Load += OnLoad;
            // The list is shuffled before the first NextCartoon, so the first image is random. The
            // designer's empty ImageLocation is not in the list, which gives index -1 and so the
            // first shuffled entry.
            RandomizeCartoons();
            NextCartoon();
        }

        void RandomizeCartoons()
        {
            Random rand = new Random();
            // Sorting by a random key for each element shuffles the list; a new Random is created
            // on each call.
            cartoonUrls = cartoonUrls.OrderBy(x => rand.Next()).ToList();
        }

        private void OnLoad(object sender, EventArgs e)
        {
            // Clears the designer's placeholder texts and starts with the determinate bar visible.
            TitleLabel.Text = string.Empty;
            ProgressLabel.Text = string.Empty;
            SwitchProgressBar(false);
        }

        private void SwitchProgressBar(bool marquee)
        {
            ProgressBar.Visible = !marquee;
            MarqueeProgressBar.Visible = marquee;
        }

        /// <summary>
        /// Matches a FormClosing handler: the close is cancelled unless the user answers Yes.
        /// </summary>
        private void ForceAbortProcessQuestion(object sender, FormClosingEventArgs e)
        {
            XtraMessageBox.AllowHtmlText = true;
            DialogResult dialogResult = XtraMessageBox.Show(
                "Are you sure you want to force abort pending installation?" +
                "<br>This may broke application and is strongly not recommended.",
                "Closing",
                MessageBoxButtons.YesNo
            );
            e.Cancel = !(dialogResult == DialogResult.Yes);
        }

        private void OnTitleChanged(object sender, string title)
        {
            TitleLabel.Text = title;
        }

        private void OnPercentageChanged(object sender, ProgressChangedEvent e)
        {
            // A null Progress means work that can't be measured: the bar is reset to 0 and the
            // marquee bar is shown instead. Any number shows the determinate bar at that position.
            ProgressBar.Position = e.Progress ?? 0;
            SwitchProgressBar(e.Progress is null);

            ProgressLabel.Text = e.Status;
        }

        private void OnCartoonBoxMouseEnter(object sender, EventArgs e)
        {
            if (ViewService.LockCartoonOnHover)
                CartoonLoopTimer.Stop();
        }

        /// <summary>
        /// Starts the timer again on leave, which also restarts the designer's 30-second interval
        /// from zero.
        /// </summary>
        private void OnCartoonBoxMouseLeave(object sender, EventArgs e)
        {
            if (!CartoonLoopTimer.Enabled)
                CartoonLoopTimer.Start();
        }

        private void OnCartoonLoopTick(object sender, EventArgs e)
        {
            NextCartoon();
        }

        private void NextCartoon()
        {
            int lastCartoonIndex = cartoonUrls.IndexOf(CartoonBox.ImageLocation);
            // Wraps to the start: with 17 URLs, index 16 goes to 0, and an unknown location (-1)
            // also goes to 0.
            int nextCartoonIndex = lastCartoonIndex >= (cartoonUrls.Count - 1) ? 0 : lastCartoonIndex + 1;
            string nextUrl = cartoonUrls[nextCartoonIndex];
            CartoonBox.ImageLocation = nextUrl;
        }
    }

    /// <summary>
    /// The control listens to these events; raising one that has no subscriber does nothing.
    /// </summary>
    public class CartoonProgressControlService
    {
        public event EventHandler<ProgressChangedEvent>? PercentageChanged;
        public event EventHandler<string>? TitleChanged;

        public bool LockCartoonOnHover { get; }

        public void SetTitle(string? title = null)
        {
            TitleChanged?.Invoke(this, title);
        }

        /// <summary>
        /// Sends a concrete percentage, which makes the control show the determinate bar.
        /// </summary>
        public void Report(int percentage, string? status = null)
        {
            PercentageChanged?.Invoke(
                this,
                new ProgressChangedEvent
                {
                    Progress = percentage,
                    Status = status
                }
            );
        }

        /// <summary>
        /// Sends a null Progress, which switches the control to the marquee bar.
        /// </summary>
        public void ReportUnmeasurable(string? status = null)
        {
            PercentageChanged?.Invoke(
                this,
                new ProgressChangedEvent
                {
                    Progress = null,
                    Status = status
                }
            );
        }
    }
}
