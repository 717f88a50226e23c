/*
 * Abstract base that holds the collaborators shared by the export helpers: progress reporting, the
 * document writer, JSON output, path and node builders, the selected documentation modules, and
 * the object types excluded from export.
 */
using ValbeRio.Classes.Synchronize;
using ValbeRio.Enums;
using ValbeRio.Tools.CustomFields;
using ValbeRio.Tools.Export;
using ValbeRio.Tools.Export.XmlExportTools.Json;
using ValbeRio.Forms.Support.DocWizardForm;
using ValbeRio.Tools.Export.XmlExportTools.Model;
using ValbeRio.Tools.XmlExportTools.Model;
using System.Collections.Generic;
using ValbeRio.Documentation;

namespace ValbeRio.Tools.XmlExportTools.Tools
{
    abstract class HelperBase
    {
        protected IBackgroundProcessingWorkerReporting Worker;
        protected IXmlExportWriter Writer;
        protected JsonWriter JsonWriter;
        protected PathCreator PathCreator;
        protected NodeCreator NodeCreator;
        protected DocumentationModulesContainer DocumentationsModulesData;
        /// <summary>
        /// Derived classes skip an object type when any entry here reports IsType for it.
        /// </summary>
        protected List<ObjectTypeHierarchy> ExcludedTypes;

        /// <summary>
        /// Only assigns the fields; nothing is checked, so a null collaborator shows up later when
        /// a derived method first uses it.
        /// </summary>
        protected HelperBase(IBackgroundProcessingWorkerReporting worker, IXmlExportWriter writer, JsonWriter jsonWriter, PathCreator pathCreator, NodeCreator nodeCreator, DocumentationModulesContainer documentationsModulesData, List<ObjectTypeHierarchy> excludedTypes)
        {
            Worker = worker;
            Writer = writer;
            JsonWriter = jsonWriter;
            PathCreator = pathCreator;
            NodeCreator = nodeCreator;
            DocumentationsModulesData = documentationsModulesData;
            ExcludedTypes = excludedTypes;
        }
    }
}
