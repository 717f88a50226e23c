/*
 * Shows installer errors in a modal ErrorForm and lets async callers wait until that form's view
 * reports it has closed.
 */
using Brivitro.Web.Installer.DataModels;
using Brivitro.Web.Installer.Exceptions;
using Brivitro.Web.Installer.Interfaces.DataModels;
using Brivitro.Web.Installer.Tools;
using Brivitro.Web.Installer.Views.Error;
using Microsoft.VisualStudio.Threading;
using System;
using System.Net.NetworkInformation;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace Brivitro.Web.Installer.Services
{
    public class ErrorsHandler
    {
        private ErrorForm ErrorForm { get; }

        public ErrorsHandler(ErrorForm errorForm)
        {
            ErrorForm = errorForm;
        }

        /// <summary>
        /// Sets the message, shows the dialog, then waits for the view's Closed event through an
        /// AsyncAutoResetEvent before returning.
        /// </summary>
        private async Task ShowErrorAsync(string message)
        {
            var canContinue = new AsyncAutoResetEvent();
            ErrorForm.ViewService.Closed += (sender, e) => canContinue.Set();
            ErrorForm.ViewService.SetMessage(message);
            ErrorForm.ShowDialog();
            await canContinue.WaitAsync();
        }
        
        /// <summary>
        /// Expects result.Model to be an InstallerTaskFailModel. Any other model makes the as-cast
        /// null, and reading Message then throws NullReferenceException.
        /// </summary>
        public async Task ShowTaskErrorAsync(InstallerTaskResult result)
        {
            var message = (result.Model as InstallerTaskFailModel).Message;
            await ShowErrorAsync(message);
        }

        /// <summary>
        /// Formats the message followed by the full type name in parentheses, e.g. "File not found
        /// (System.IO.FileNotFoundException)".
        /// </summary>
        public async Task ShowFatalErrorAsync(Exception e)
        {
            await ShowErrorAsync($"{e.Message} ({e.GetType()})");
        }
    }
}
