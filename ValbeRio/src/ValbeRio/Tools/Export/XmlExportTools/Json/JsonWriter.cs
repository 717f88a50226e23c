/*
 * Writes search entries to a JavaScript file that assigns an array to window._search. Calls must
 * go BeginFile, then Write once per entry, then EndFile. Calling Write or EndFile before BeginFile
 * fails because the stream is still null.
 */
using System;
using System.IO;
using ValbeRio.Tools.Export.XmlExportTools.Json.JsonModel;

namespace ValbeRio.Tools.Export.XmlExportTools.Json
{
    public class JsonWriter
    {
        const string fileName = "search.json.js";
        readonly string directory;
        readonly string filePath;
        StreamWriter streamWriter;

        private static readonly string fileBeginning = $"window._search = [{Environment.NewLine}";
        private static readonly string fileEnding = "]";

        public JsonWriter(string directory)
        {
            this.directory = directory;
            filePath = Path.Combine(directory, fileName);
        }

        public void BeginFile()
        {
            Directory.CreateDirectory(directory);
            // File.Create overwrites any existing file at this path.
            streamWriter = new StreamWriter(File.Create(filePath));
            streamWriter.Write(fileBeginning);
        }

        public void Write(JsonModelBase jsonModel)
        {
            // Every entry, including the last, gets a trailing comma and newline, so the array
            // closes after a trailing comma.
            streamWriter.Write(jsonModel.GetJson() + $",{Environment.NewLine}");
        }

        public void EndFile()
        {
            try
            {
                streamWriter.Write(fileEnding);
                streamWriter.Flush();
            }
            finally
            {
                // The stream closes even if writing the ending throws, which releases the file
                // handle.
                streamWriter.Close();
            }
        }
    }
}
