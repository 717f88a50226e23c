/*
 * Carries one custom field's code, index and data type, each serialized as an XML attribute.
 */
using System;
using System.Xml.Serialization;

namespace Brivitro.Model.Data.CustomFields
{
    public partial class SynchronizeCustomFieldData
    {
        [XmlAttribute]
        public string Code { get; set; }
        [XmlAttribute]
        public int Index { get; set; }
        [XmlAttribute]
        public string DataType { get; set; }

    }
}
