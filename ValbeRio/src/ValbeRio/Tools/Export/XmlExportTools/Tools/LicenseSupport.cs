/*
 * Marks exported XML documents as produced under a trial license.
 */
using ValbeRio.Licences;
using Brivitro.LicenseHelperLibrary.Enums;
using System;
using System.Xml.Linq;
using ValbeRio.Classes;
using ValbeRio.Enums;
using System.Windows.Forms;

namespace ValbeRio.Tools.Export.XmlExportTools.Tools
{
    static class LicenseSupport
    {
        public static void AddLicenseTrialTag(XDocument document)
        {
            // Only trial licenses add the tag, and other license types leave the document
            // unchanged.
            if (LicenseTypeEnum.IsTrial(Licence.LicenseType))
            {
                // The tag becomes the root's first child, holding a fresh random GUID as its text
                // and type TRIAL. Root must not be null.
                document.Root.AddFirst(new XElement("LicenseTag",
                    Guid.NewGuid().ToString(),
                    new XAttribute("type", "TRIAL")));
            }
        }
    }
}
