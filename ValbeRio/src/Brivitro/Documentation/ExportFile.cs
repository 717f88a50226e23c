/*
 * Describes where an exported documentation file goes as a directory, a name and an extension,
 * which FullPath joins on demand. Three constructors fill these parts from saved settings plus a
 * database title, from a save dialog's chosen path, or from explicit values. Only the dialog
 * constructor sets Correct.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Brivitro.Data.MetadataServer.DB;
using Brivitro.Properties;
using Brivitro.Tools;

namespace Brivitro.Documentation
{
    public class ExportFile
    {
        public string Directory { get; set; }
        public string FileName { get; set; }
        public string Extension { get; set; }
        public bool Correct { get; set; }

        public string FullPath
        {
            get { return Path.Combine(Directory, FileName + Extension); }
        }

        public ExportFile(int databaseId)
        {
            Directory = Settings.Default.DocumentationSaveDirectoryPath;
            // Characters not allowed in a file path are replaced with "_" in the database title.
            FileName = Paths.RemoveInvalidFilePathCharacters(Database.GetTitle(databaseId), "_", false);
            // The default extension is the one of the first export type returned.
            Extension = ExportDocTypes.GetExportTypes().First().Extension;
        }

        public ExportFile(SaveFileDialog saveFileDialog)
        {
            // Removing the file name text from the full path keeps the trailing separator. For
            // example, "C:\docs\db.html" becomes "C:\docs\".
            Directory = saveFileDialog.FileName.Replace(Path.GetFileName(saveFileDialog.FileName), string.Empty);
            FileName = Path.GetFileNameWithoutExtension(saveFileDialog.FileName);
            Extension = Path.GetExtension(saveFileDialog.FileName);
            Correct = true;
        }

        public ExportFile(string directory, string fileName, string extension)
        {
            Directory = directory;
            FileName = fileName;
            Extension = extension;
        }
    }
}
