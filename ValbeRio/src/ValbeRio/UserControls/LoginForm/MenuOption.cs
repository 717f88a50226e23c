using System.Drawing;

namespace ValbeRio.UserControls.LoginForm
{
    /// <summary>
    /// The choices that the login pages offer as options of their list.
    /// </summary>
    public enum LoginMenuOptionEnum
    {
        File,
        Reopsitory,
        NewProject,
        OpenProject,
        CreateRepository,
        ConnectToRepository
    }

    /// <summary>
    /// One option of a login page's list: what it stands for, its title, a line under the title, its picture and
    /// the help shown when the pointer rests on it.
    /// </summary>
    public class MenuOption
    {
        public LoginMenuOptionEnum Option { get; private set; }
        public string Caption { get; private set; }
        public string SubCaption { get; private set; }
        public Image Image { get; private set; }
        public string ToolTip { get; private set; }

        public MenuOption(LoginMenuOptionEnum option, string caption, string subCaption, Image image, string toolTip)
        {
            Option = option;
            Caption = caption;
            SubCaption = subCaption;
            Image = image;
            ToolTip = toolTip;
        }
    }
}
