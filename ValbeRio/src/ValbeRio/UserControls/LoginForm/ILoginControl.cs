/*
 * Shared contract for login pages: each reports the next command to run, supplies the previous and
 * next button captions, exposes visibility and availability flags for both buttons, and handles
 * tab activation and directional focus.
 */
namespace ValbeRio.UserControls.LoginForm
{
    internal interface ILoginControl
    {
        LoginTabCommandEnum.LoginTabCommand GetNextCommand();

        bool ContinueFocusNavigation { get; set; }

        string NextButtonText { get; }

        string PrevButtonText { get; }

        bool IsPrevButtonVisible { get; set; }

        bool IsNextButtonVisible { get; set; }

        bool IsPrevButtonAvailable { get; set; }

        bool IsNextButtonAvailable { get; set; }

        void TabActivated();

        bool Focus(bool forward);
    }
}
