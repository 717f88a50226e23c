/*
 * Turns a SAML error XML document into a user-facing message. It gives a fixed failure line, plus
 * the first samlp:StatusMessage text on a new line when both the document and that element exist.
 */
using System;
using System.Xml;

namespace Brivitro.Repository.Services.Tools.Authentication;

public static class SamlErrorResponseReader
{
    public static string GetStatusMessage(XmlDocument doc)
    {
        if (doc == null)
        {
            return "Login attempt failed.";
        }
        var statusMessageNode = doc.GetElementsByTagName("samlp:StatusMessage").Item(0);
        if (statusMessageNode == null)
        {
            return "Login attempt failed.";
        }
        return "Login attempt failed." + Environment.NewLine + statusMessageNode.InnerText;
    }
}
