using System;
using System.Windows.Forms;
using Brivitro.CustomMessageBox;

namespace Brivitro.AdministratorConsole.Tools.Exceptions
{
    /// <summary>
    /// Shows an unexpected error to the user (with the crash report option).
    /// </summary>
    public static class GeneralExceptionHandling
    {
        /// <summary>The repository kind sent with crash reports: the console works on SQL Server repositories.</summary>
        public static string repositoryType = "SqlServer";

        public static void Handle(Exception exception, string message = null, Form owner = null)
        {
            CustomMessageBoxForm.ShowException(exception, message ?? exception?.Message, repositoryType, owner: owner);
        }
    }
}
