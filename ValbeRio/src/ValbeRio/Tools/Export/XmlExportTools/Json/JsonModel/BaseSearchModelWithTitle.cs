/*
 * Search entry model that adds a serialized title to the base model. When a title is present, it
 * is folded into the full name.
 */
using System.Runtime.Serialization;
using ValbeRio.Enums;

namespace ValbeRio.Tools.Export.XmlExportTools.Json.JsonModel
{
    [DataContract(Namespace = "")]
    public class BaseSearchModelWithTitle : BaseSearchModel
    {
        [DataMember(Name = "title")]
        public string Title { get; set; }

        public BaseSearchModelWithTitle(string type, string name, string title, string url) : base(type, name, url)
        {
            Title = title;

            // A null or empty title leaves FullName untouched. For example, name "Foo" and title
            // "Bar" give "Foo (Bar)".
            if (!string.IsNullOrEmpty(title))
            {
                FullName = $"{Name} ({Title})";
            }
        }

        /// <summary>
        /// Converts the nullable enum with TypeToString, then runs the string-typed constructor.
        /// </summary>
        public BaseSearchModelWithTitle(ObjectTypeEnum.ObjectType? type, string name, string title, string url) 
            : this(TypeToString(type), name, title, url)
        {

        }

        public BaseSearchModelWithTitle() { }
    }
}
