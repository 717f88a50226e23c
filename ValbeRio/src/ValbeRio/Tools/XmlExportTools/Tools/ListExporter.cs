/*
 * Builds the list pages of an export: the modules of a documentation, flat lists of tables, views,
 * procedures and functions, and the same lists scoped to one module. Each public export method
 * checks that the object type is not excluded and that rows exist, assembles an XML document from
 * the caller's prefix elements, a breadcrumb trail from NodeCreator and the list element, and
 * hands it to Writer with a relative path from PathCreator and a list transformation type. The two
 * CreateList overloads build the list element itself, numbering rows from 1 and reporting progress
 * to Worker per row.
 */
using ValbeRio.Classes.Synchronize;
using ValbeRio.Enums;
using ValbeRio.Tools.CustomFields;
using ValbeRio.Tools.Export;
using ValbeRio.Tools.Export.XmlExportTools.Json;
using ValbeRio.Tools.Export.XmlExportTools.Tools;
using ValbeRio.Forms.Support.DocWizardForm;
using ValbeRio.Tools.Export.XmlExportTools.Model;
using ValbeRio.Tools.XmlExportTools.Model;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using ValbeRio.Documentation;
using ObjectType = ValbeRio.Enums.ObjectTypeEnum.ObjectType;

namespace ValbeRio.Tools.XmlExportTools.Tools
{
    internal class ListExporter: HelperBase
    {
        public ListExporter(IBackgroundProcessingWorkerReporting exportWorker, IXmlExportWriter writer, JsonWriter jsonWriter, PathCreator pathCreator, NodeCreator nodeCreator, DocumentationModulesContainer documentationsModulesData, List<ObjectTypeHierarchy> excludedTypes)
            :base(exportWorker, writer, jsonWriter, pathCreator, nodeCreator, documentationsModulesData, excludedTypes)
        {
        }

        /// <summary>
        /// Keeps only the modules selected for this documentation and drops rows whose IdValue is
        /// -1. When the list is skipped no progress step is taken, unlike the object list methods.
        /// </summary>
        public void ExportModulesList(ModuleExportData databaseExportData, List<ModuleRow> dataView, List<XElement> additionalPrefixData, CustomFieldsSupport customFieldsSupport)
        {
            // The filter is lazy, so Count and the Select below each enumerate dataView again
            // through it.
            IEnumerable<ModuleRow> modules = dataView.Where(m => DocumentationsModulesData.IsModuleSelected(databaseExportData.Module.IdValue, m.IdValue) && m.IdValue != -1);

            if (!ExcludedTypes.Any(x => x.IsType(ObjectType.Module)) && modules.Count() > 0)
            {
                // The counter advances inside Select, which runs when the Modules element is
                // built; three selected modules get OrdinalPosition 1, 2 and 3.
                int elementOrder = 1;
                XDocument xmlModules = XmlExportStatic.CreateXmlDocWithHeader();
                // The definition comes from the filtered modules, so the header and each row's
                // custom field data use the same field set.
                var customFieldsDefinition = customFieldsSupport.GetCustomFieldsDefinition(ObjectType.Module, modules.AsEnumerable(), true);
                // Root content order is the prefix elements, the breadcrumb (documentation root,
                // then modules), then the Modules element whose first child is the custom field
                // definition.
                xmlModules.Root.Add(
                        additionalPrefixData, // <-- notice how easy is it to add additional elements!
                        NodeCreator.CreateBreadcrumbForDocumentationRoot(databaseExportData.Module.Title.ToXmlValidString(), databaseExportData.IdStringForPath, NodeCreator.CreateBreadcrumb(databaseExportData, ObjectType.Module, databaseExportData.Module.Name.ToXmlValidString()))
                        , new XElement("Modules",
                                customFieldsSupport.GetCustomFieldsDefinitionXElement(customFieldsDefinition),
                                modules.Cast<ModuleRow>().Select(
                                moduleRow => new XElement("Module",
                                                new XElement("OrdinalPosition", elementOrder++),
                                                new XElement("Title", moduleRow.Title.ToXmlValidString()),
                                                new XElement("Src", PathCreator.CreateLink(databaseExportData, ObjectType.Module, moduleRow.Title.ToXmlValidString(), moduleRow.Id, moduleRow.ObjectId)),
                                                moduleRow.CustomFields.GetCustomFieldsDataXElement(customFieldsDefinition)))));

                // Rendered with the Modules stylesheet at the path PathCreator gives for the
                // modules root of this documentation.
                Writer.Write(xmlModules, PathCreator.ForModulesRoot(databaseExportData), TransformationTypes.Modules);
            }
        }

        /// <summary>
        /// Exports one documentation-wide list page for the given object type. An excluded type or
        /// an empty dataView writes nothing and advances progress by one step.
        /// </summary>
        public void ExportObjectList(ModuleExportData databaseExportData, ObjectType objectType, List<ObjectRow> dataView, List<XElement> additionalPrefixData, CustomFieldsSupport customFieldsSupport)
        {
            if (!ExcludedTypes.Any(x => x.IsType(objectType)) && dataView.Count > 0)
            {
                // Only the four list types get their own transformation; any other objectType
                // leaves NotSet, which HtmlFromXmlWriter.ChooseTransformation maps to its index
                // stylesheet.
                TransformationTypes transformationType = TransformationTypes.NotSet;
                switch (objectType)
                {
                    case ObjectType.Table:
                        transformationType = TransformationTypes.Tables;
                        break;
                    case ObjectType.View:
                        transformationType = TransformationTypes.Views;
                        break;
                    case ObjectType.Procedure:
                        transformationType = TransformationTypes.Procedures;
                        break;
                    case ObjectType.Function:
                        transformationType = TransformationTypes.Functions;
                        break;
                    default:
                        break;
                }

                XDocument xmlList = XmlExportStatic.CreateXmlDocWithHeader();
                // The breadcrumb ends at the object type under the documentation root, and the
                // list element follows it.
                xmlList.Root.Add(additionalPrefixData // <-- notice how easy is it to add additional elements!
                        , NodeCreator.CreateBreadcrumbForDocumentationRoot(databaseExportData.Module.Title.ToXmlValidString(), databaseExportData.IdStringForPath, NodeCreator.CreateBreadcrumb(databaseExportData, objectType, databaseExportData.Module.Name.ToXmlValidString()))
                        , CreateList(databaseExportData, objectType, dataView, customFieldsSupport));

                // The path comes from CreateLinkForList for this object type with no module
                // context, so there is one such page per type.
                Writer.Write(xmlList, PathCreator.CreateLinkForList(databaseExportData, objectType), transformationType);
            }
            else
            {
                // A skipped list still consumes one progress step.
                Worker.IncreaseProgress();
            }
        }

        /// <summary>
        /// Same flow as ExportObjectList but scoped to one module: rows come from source, which may
        /// be null, and both breadcrumb and link carry the module's Id and ObjectId.
        /// </summary>
        public void ExportModuleObjectList(ModuleExportData databaseExportData, ObjectType objectType, List<ObjectRow> source, ModuleExportData moduleRow, List<XElement> additionalPrefixData, CustomFieldsSupport customFieldsSupport)
        {
            if (source != null && !ExcludedTypes.Any(x => x.IsType(objectType)) && source.Count > 0)
            {
                // The module's IdValue is handed to CreateList as the module id used in every row
                // link.
                int moduleId = moduleRow.Module.IdValue;

                TransformationTypes transformationType = TransformationTypes.NotSet;
                switch (objectType)
                {
                    case ObjectType.Table:
                        transformationType = TransformationTypes.Tables;
                        break;
                    case ObjectType.View:
                        transformationType = TransformationTypes.Views;
                        break;
                    case ObjectType.Procedure:
                        transformationType = TransformationTypes.Procedures;
                        break;
                    case ObjectType.Function:
                        transformationType = TransformationTypes.Functions;
                        break;
                    default:
                        break;
                }

                XDocument xmlList = XmlExportStatic.CreateXmlDocWithHeader();
                // The breadcrumb has four levels: documentation root, its modules list, the module
                // by title, and the object type inside that module with an empty title.
                xmlList.Root.Add(
                        additionalPrefixData, // <-- notice how easy is it to add additional elements!
                        NodeCreator.CreateBreadcrumbForDocumentationRoot(databaseExportData.Module.Title.ToXmlValidString(), databaseExportData.IdStringForPath, NodeCreator.CreateBreadcrumb(databaseExportData, ObjectType.Module, databaseExportData.Module.Name.ToXmlValidString()), NodeCreator.CreateBreadcrumbForModule(databaseExportData, ObjectType.Module, moduleRow.Module.ObjectId, moduleRow.Module.Id, moduleRow.Module.Title.ToXmlValidString()), NodeCreator.CreateBreadcrumbForModule(databaseExportData, objectType, moduleRow.Module.ObjectId, moduleRow.Module.Id, string.Empty))
                        , CreateList(databaseExportData, objectType, source, moduleId, moduleRow.Module.ObjectId, customFieldsSupport));

                // The list path includes the module's Id and ObjectId, so each module gets its own
                // list page per object type.
                Writer.Write(xmlList, PathCreator.CreateLinkForList(databaseExportData, objectType, moduleRow.Module.Id, moduleRow.Module.ObjectId, false, false), transformationType);
            }
            else
            {
                // As in ExportObjectList, a skipped list, including a null source, still consumes
                // one progress step.
                Worker.IncreaseProgress();
            }
        }

        /// <summary>
        /// Builds the list element for module-scoped lists; moduleId and moduleName are forwarded
        /// unchanged into every row's Src link, and this class passes the module's ObjectId as
        /// moduleName.
        /// </summary>
        public XElement CreateList(ModuleExportData databaseExportData, ObjectType objectType, List<ObjectRow> dataView, int? moduleId, string moduleName, CustomFieldsSupport customFieldsSupport)
        {
            // The container is named by the menu form of the type, and each row by the single form
            // below.
            XElement xmlList = new XElement(ValbeRio.Enums.ObjectTypeEnum.TypeToStringForMenu(objectType));
            var customFieldsDefinition = customFieldsSupport.GetCustomFieldsDefinition(objectType, dataView.AsEnumerable(), true);
            // The custom field definition is the container's first child, ahead of all rows.
            xmlList.Add(customFieldsSupport.GetCustomFieldsDefinitionXElement(customFieldsDefinition));
            if (dataView.Count > 0)
            {
                // Rows are numbered from 1 in the order they appear in dataView.
                int elementOrder = 1;
                // Progress for this list is split into one sub-step per row, each consumed by
                // IncreaseProgress in the loop.
                Worker.DivideProgressStep(dataView.Count, true);
                foreach (ObjectRow dataRow in dataView)
                {
                    xmlList.Add(
                                new XElement(ValbeRio.Enums.ObjectTypeEnum.TypeToStringForSingle(objectType)
                                    , new XElement("OrdinalPosition", elementOrder++)
                                    , new XElement("Schema", dataRow.Schema.ToXmlValidString())
                                    , new XElement("Name", dataRow.Name.ToXmlValidString())
                                    , new XElement("ObjectName", dataRow.ObjectName.ToXmlValidString())
                                    , new XElement("ObjectId", dataRow.ObjectIdString)
                                    , new XElement("ObjectTypeFull", IconsSupport.GetFullTypeStringForHtml(dataRow.ObjectTypeValue, dataRow.Subtype, dataRow.Source))
                                    , new XElement("ObjectTypeFullDescription", ValbeRio.Classes.Synchronize.Base.BaseRow.GetDisplayNameForHtml(dataRow.ObjectTypeValue, dataRow.Subtype, dataRow.Source))
                                    , new XElement("DisplayName", dataRow.DisplayName.ToXmlValidString())
                                    , new XElement("Title", dataRow.Title)
                                    , new XElement("Src", PathCreator.CreateLink(databaseExportData, objectType, dataRow.ObjectIdString, moduleId, moduleName))
                                    , dataRow.CustomFields.GetCustomFieldsDataXElement(customFieldsDefinition)));
                    Worker.IncreaseProgress();
                }
                // Undoes the DivideProgressStep above, so the two calls must stay paired around
                // the loop.
                Worker.RevertProgressStep(true);
            }
            else Worker.IncreaseProgress();
            return xmlList;
        }

        /// <summary>
        /// Documentation-wide variant with the same row fields, except that Src is linked by object
        /// id alone without module context.
        /// </summary>
        public XElement CreateList(ModuleExportData databaseExportData, ObjectType objectType, List<ObjectRow> dataView, CustomFieldsSupport customFieldsSupport)
        {
            XElement xmlList = new XElement(ValbeRio.Enums.ObjectTypeEnum.TypeToStringForMenu(objectType));
            var customFieldsDefinition = customFieldsSupport.GetCustomFieldsDefinition(objectType, dataView.AsEnumerable(), true);
            xmlList.Add(customFieldsSupport.GetCustomFieldsDefinitionXElement(customFieldsDefinition));
            if (dataView.Count > 0)
            {
                int elementOrder = 1;
                // Same progress handling as the module overload: one sub-step per row, reverted
                // after the loop.
                Worker.DivideProgressStep(dataView.Count, true);
                foreach (ObjectRow dataRow in dataView)
                {
                    xmlList.Add(
                                new XElement(ValbeRio.Enums.ObjectTypeEnum.TypeToStringForSingle(objectType)
                                    , new XElement("OrdinalPosition", elementOrder++)
                                    , new XElement("Schema", dataRow.Schema.ToXmlValidString())
                                    , new XElement("Name", dataRow.Name.ToXmlValidString())
                                    , new XElement("ObjectName", dataRow.ObjectName.ToXmlValidString())
                                    , new XElement("ObjectId", dataRow.ObjectIdString)
                                    , new XElement("ObjectTypeFull", IconsSupport.GetFullTypeStringForHtml(dataRow.ObjectTypeValue, dataRow.Subtype, dataRow.Source))
                                    , new XElement("ObjectTypeFullDescription", ValbeRio.Classes.Synchronize.Base.BaseRow.GetDisplayNameForHtml(dataRow.ObjectTypeValue, dataRow.Subtype, dataRow.Source))
                                    , new XElement("DisplayName", dataRow.DisplayName.ToXmlValidString())
                                    , new XElement("Title", dataRow.Title.ToXmlValidString())
                                    , new XElement("Src", PathCreator.CreateLink(databaseExportData, objectType, dataRow.ObjectIdString))
                                    , dataRow.CustomFields.GetCustomFieldsDataXElement(customFieldsDefinition)));
                    Worker.IncreaseProgress();
                }
                // Must stay paired with the DivideProgressStep above.
                Worker.RevertProgressStep(true);
            }
            else Worker.IncreaseProgress();
            return xmlList;
        }
    }
}
