using System.Collections.Generic;
using System.Xml.Serialization;

namespace Brivitro.SSISConnector.DtsxParser.XmlModels.Tasks
{
    /// <summary>
    /// The unqualified pipeline element of a Data Flow task: pipeline/components/component.
    /// </summary>
    [XmlType(Namespace = "")]
    public class Pipeline
    {
        [XmlArray(ElementName = "components", Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [XmlArrayItem(ElementName = "component", Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public List<PipelineComponent> PipelineComponents { get; set; } = new List<PipelineComponent>();
    }
}
