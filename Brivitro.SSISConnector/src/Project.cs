/*
 * Loads every package in an .ispac deployment file by opening it as a zip archive and parsing each
 * entry whose extension is ".dtsx" through Package.LoadFromDtsxStream.
 */
using Brivitro.SSISConnector.DtsxParser;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;

namespace Brivitro.SSISConnector
{
    public class Project
    {
        #region Properties

        public List<Package> Packages { get; set; }

        #endregion

        #region Public methods 

        public void LoadFromDeploymentFile(string ispacPath)
        {
            this.Packages = new List<Package>();
            using (var ispacStream = File.OpenRead(ispacPath))
            {
                var ispacZip = new ZipArchive(ispacStream);
                // The extension test is case-sensitive, so an entry named "Load.DTSX" is skipped;
                // Packages is replaced on each call.
                foreach (var entry in ispacZip.Entries.Where(
                    entry => Path.GetExtension(entry.Name).Equals(".dtsx")))
                {
                    var package = new Package();
                    package.LoadFromDtsxStream(entry.Open());

                    this.Packages.Add(package);
                }
            }
        }

        #endregion
    }
}
