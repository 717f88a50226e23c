using System;

namespace Brivitro.Web.Installer.Interfaces.DataModels;

/// <summary>Why a task failed: the message shown to the user and the exception behind it, if any.</summary>
public class InstallerTaskFailModel : IInstallerTaskResultModel
{
    public InstallerTaskFailModel(string message, Exception exception = null)
    {
        Message = message;
        Exception = exception;
    }

    public string Message { get; }

    public Exception Exception { get; }
}
