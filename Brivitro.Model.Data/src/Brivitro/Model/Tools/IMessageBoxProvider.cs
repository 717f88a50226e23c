/*
 * Declares message operations for errors, warnings and exceptions. ShowError has a second overload
 * that also takes a title.
 */
using System;

namespace Brivitro.Model.Tools
{
    public interface IMessageBoxProvider
    {
        void ShowError(string message);
        void ShowWarning(string message);
        void ShowError(string message, string title);
        void ShowException(Exception ex, string message);
    }
}
