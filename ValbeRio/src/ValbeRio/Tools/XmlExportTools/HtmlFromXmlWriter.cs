/*
 * Renders export XML documents into HTML pages by running each one through a compiled XSLT
 * stylesheet chosen by page kind. The constructor loads twelve stylesheets from one folder, so a
 * missing or invalid .xsl file fails construction before any page is written. Write picks the
 * stylesheet for the given transformation type, adds the trial tag to the document, and streams
 * the transform output to DirectoryName/path.html, creating folders as needed. Flush does no work,
 * because every page is fully written inside Write.
 */
using System.Collections.Generic;
using System.IO;
using System.Xml.Linq;
using System.Xml.Xsl;
using ValbeRio.Tools.Export.XmlExportTools.Tools;

namespace ValbeRio.Tools.XmlExportTools
{
    public class HtmlFromXmlWriter : IXmlExportWriter
    {
        /// <summary>
        /// Appended to the relative path given to Write; the same extension is used for every page
        /// kind, including the index.
        /// </summary>
        protected const string FILE_EXTENSTION = ".html";
        /// <summary>
        /// Root folder that every relative page path is combined with; set once in the constructor.
        /// </summary>
        protected string DirectoryName;
        /// <summary>
        /// One compiled stylesheet per page kind, all filled by LoadTransformations and handed out
        /// by ChooseTransformation.
        /// </summary>
        private XslCompiledTransform index;
        private XslCompiledTransform documentation;
        private XslCompiledTransform function;
        private XslCompiledTransform functions;
        private XslCompiledTransform module;
        private XslCompiledTransform modules;
        private XslCompiledTransform procedure;
        private XslCompiledTransform procedures;
        private XslCompiledTransform table;
        private XslCompiledTransform tables;
        private XslCompiledTransform view;
        private XslCompiledTransform views;

        public List<IXmlExportWriter> AdditionalWriters { get; set; }

        public HtmlFromXmlWriter(string directory, string transformationsPath)
        {
            DirectoryName = directory;
            // Loading happens once here rather than per page, so each stylesheet is compiled a
            // single time and reused for every document of its kind.
            LoadTransformations(transformationsPath);
        }

        public virtual void Write(XDocument document, string path, TransformationTypes transformationType)
        {
            XslCompiledTransform transformation = ChooseTransformation(transformationType);
            // A null stylesheet skips writing the file, but control still reaches
            // UseAdditionalWriters below.
            if (transformation != null)
            {
                string filePath = string.Empty;
                if (transformationType != TransformationTypes.Index)
                    filePath = Path.Combine(DirectoryName, $"{path}{FILE_EXTENSTION}");
                else
                    filePath = Path.Combine(DirectoryName, $"{path}{FILE_EXTENSTION}");
                // Page paths may contain subfolders; CreateDirectory builds the whole chain and
                // does nothing if it already exists.
                Directory.CreateDirectory(Path.GetDirectoryName(filePath));
                LicenseSupport.AddLicenseTrialTag(document);
                // FileMode.Create truncates an existing page, so exporting again into the same
                // folder overwrites earlier output.
                using (var fStream = new FileStream(filePath, System.IO.FileMode.Create))
                {
                    // No XSLT argument list is passed, so the stylesheet sees only the document
                    // content, including the trial tag added just before.
                    transformation.Transform(document.CreateReader(), null, fStream);
                }
            }
            UseAdditionalWriters(document, path, transformationType);
        }

        public void UseAdditionalWriters(XDocument document, string path, TransformationTypes transformationType)
        {            
        }

        /// <summary>
        /// Nothing is buffered between Write calls, so there is nothing to flush and success is
        /// reported.
        /// </summary>
        public virtual bool Flush()
        {
            return true;
        }

        protected XslCompiledTransform ChooseTransformation(TransformationTypes transformationType)
        {
            // Each list and single-object type maps to its own stylesheet; any value not listed,
            // such as NotSet, falls back to the index stylesheet instead of returning null.
            switch (transformationType)
            {
                case TransformationTypes.Documentation:
                    return documentation;
                case TransformationTypes.Function:
                    return function;
                case TransformationTypes.Functions:
                    return functions;
                case TransformationTypes.Module:
                    return module;
                case TransformationTypes.Modules:
                    return modules;
                case TransformationTypes.Procedure:
                    return procedure;
                case TransformationTypes.Procedures:
                    return procedures;
                case TransformationTypes.Table:
                    return table;
                case TransformationTypes.Tables:
                    return tables;
                case TransformationTypes.View:
                    return view;
                case TransformationTypes.Views:
                    return views;
                case TransformationTypes.Index:
                    return index;
                default:
                    return index;
            }
        }

        /// <summary>
        /// File names are fixed and resolved against basePath; XslCompiledTransform.Load throws if
        /// a file is missing or is not valid XSLT, which aborts construction.
        /// </summary>
        private void LoadTransformations(string basePath)
        {
            index = new XslCompiledTransform();
            index.Load(Path.Combine(basePath, "index.xsl"));

            documentation = new XslCompiledTransform();
            documentation.Load(Path.Combine(basePath, "documentation.xsl"));

            function = new XslCompiledTransform();
            function.Load(Path.Combine(basePath, "function.xsl"));

            functions = new XslCompiledTransform();
            functions.Load(Path.Combine(basePath, "functions.xsl"));

            module = new XslCompiledTransform();
            module.Load(Path.Combine(basePath, "module.xsl"));

            modules = new XslCompiledTransform();
            modules.Load(Path.Combine(basePath, "modules.xsl"));

            procedure = new XslCompiledTransform();
            procedure.Load(Path.Combine(basePath, "procedure.xsl"));

            procedures = new XslCompiledTransform();
            procedures.Load(Path.Combine(basePath, "procedures.xsl"));

            table = new XslCompiledTransform();
            table.Load(Path.Combine(basePath, "table.xsl"));

            tables = new XslCompiledTransform();
            tables.Load(Path.Combine(basePath, "tables.xsl"));

            view = new XslCompiledTransform();
            view.Load(Path.Combine(basePath, "view.xsl"));

            views = new XslCompiledTransform();
            views.Load(Path.Combine(basePath, "views.xsl"));
        }
    }
}
