/*
 * Builds a tree from a JSON-schema `BsonDocument`, with one node per property. It recurses through
 * "properties" and through the "properties" of an array's "items". Each node derives its name, its
 * dotted path, a display type string with length and range suffixes, and the names its schema
 * lists as required. Once the children exist, `SetSubSchemasRequired` flags the matching children.
 * `MongoElementNameSupport` splits dotted names into name and path, so child paths and required
 * entries compare equal.
 */
using System.Collections.Generic;
using System.Linq;
using MongoDB.Bson;

namespace Brivitro.Model.Data.MongoDB
{
    public class BsonSchemaElement
    {
        public string BsonType { get; set; } = string.Empty;
        public string ColumnType { get; set; } = string.Empty;
        public string Description { get; set; } = string.Empty;
        public string Name { get; set; }
        public string Path { get; set; }
        public string Title { get; set; } = string.Empty;
        public BsonDocument Schema { get; set; }
        public List<BsonSchemaElement> SubSchemas { get; set; }
        public List<RequiredElement> RequiredPathList { get; set; }
        public bool IsRequired { get; set; }
        public string MaxLength { get; set; }
        public long Maximum { get; set; }
        public long Minimum { get; set; }
        public bool ExclusiveMaximum { get; set; }
        public bool ExclusiveMinimum { get; set; }
        public int Position { get; set; }

        /// <summary>
        /// `parentSchema` is this node's own schema. `name` and `parentPath` are null for the root.
        /// `position` is the 1-based order among siblings.
        /// </summary>
        public BsonSchemaElement(BsonDocument parentSchema, string name = null, string parentPath = null, int position = 1)
        {
            this.Position = position;
            this.Schema = parentSchema;
            // A dotted name moves its prefix into the path. For example, name "a.b" with
            // parentPath "root" gives Name "b" and Path "root.a".
            var elementName = new MongoElementNameSupport(name, parentPath);
            this.Name = elementName.Name;
            this.Path = elementName.Path;
            this.RequiredPathList = new List<RequiredElement>();
            this.SubSchemas = new List<BsonSchemaElement>();

            //type
            var type = Schema.GetValue("bsonType", null);
            if (type != null)
            {
                BsonType = type.ToString();
            }
            else if (Schema.GetValue("type", null) != null)
            {
                BsonType = Schema.GetValue("type", null).ToString();
            }

            //required
            AddRequiredElements(Schema);

            //description
            var description = Schema.GetValue("description", null);
            if (description != null)
            {
                Description = description.ToString();
            }

            //title
            var title = Schema.GetValue("title", null);
            if (title != null)
            {
                Title = title.ToString();
            }

            //max length
            var maxlength = Schema.GetValue("maxLength", null);
            // The length is folded into `BsonType`, so maxLength 50 on "string" gives
            // "string(50)". `MaxLength` itself is not assigned here.
            if (maxlength != null)
            {
                BsonType += "(" + maxlength + ")";
            }

            //maximum
            var maximum = Schema.GetValue("maximum", null);
            if (maximum != null)
            {
                Maximum = maximum.ToInt64();
            }

            //minimum
            var minimum = Schema.GetValue("minimum", null);
            if (minimum != null)
            {
                Minimum = minimum.ToInt64();
            }

            //exclusive minimum
            var exclusiveMinimum = Schema.GetValue("exclusiveMinimum", null);
            if (exclusiveMinimum != null)
            {
                ExclusiveMinimum = exclusiveMinimum.ToBoolean();
            }

            //exclusive maximum
            var exclusiveMaximum = Schema.GetValue("exclusiveMaximum", null);
            if (exclusiveMaximum != null)
            {
                ExclusiveMaximum = exclusiveMaximum.ToBoolean();
            }

            // A bound of 0 counts as absent. For example, "int" with minimum 1, maximum 10 and
            // exclusiveMaximum true gives "int[1,10)", and minimum 0 with maximum 5 gives
            // "int[,5]". This suffix follows any maxLength suffix.
            if (Minimum != 0 || Maximum != 0)
            {
                if (ExclusiveMinimum)
                    BsonType += "(";
                else
                    BsonType += "[";

                if (Minimum != 0)
                    BsonType += Minimum.ToString();

                BsonType += ",";

                if (Maximum != 0)
                    BsonType += Maximum.ToString();

                if (ExclusiveMaximum)
                    BsonType += ")";
                else
                    BsonType += "]";
            }

            //properties
            var properties = Schema.GetValue("properties", null);
            if (properties != null)
            {
                var num = 1;
                var elements = properties.ToBsonDocument();
                foreach (var prop in elements)
                {

                    // Each property element is converted to a document, and its "Value" field is
                    // taken as the child schema. Children get this node's full path as their
                    // parent path.
                    SubSchemas.Add(new BsonSchemaElement(prop.ToBsonDocument().GetValue("Value").ToBsonDocument(), prop.Name, this.FullPath(), num));
                    num++;
                }
            }

            //items
            var items = Schema.GetValue("items", null);
            // For an array, the item schema's required names go into this node's list. Its
            // properties become direct children under this node's path. Numbering restarts at 1,
            // so positions can repeat when both "properties" and "items" exist.
            if (items != null)
            {
                var item = items.ToBsonDocument();
                AddRequiredElements(item);
                var subProperties = item.GetValue("properties", null);
                if (subProperties != null)
                {
                    var subElements = subProperties.ToBsonDocument();
                    var num = 1;
                    foreach (var subProp in subElements)
                    {
                        SubSchemas.Add(new BsonSchemaElement(subProp.ToBsonDocument().GetValue("Value").ToBsonDocument(), subProp.Name, this.FullPath(), num));
                        num++;
                    }
                }
            }

            // This must run after both child loops, or no child would be flagged.
            this.SetSubSchemasRequired();
        }

        /// <summary>
        /// Joins path and name, so Path "a" with Name "b" gives "a.b". The root, with no path or
        /// name, returns null.
        /// </summary>
        public string FullPath()
        {
            if (!string.IsNullOrEmpty(Path))
                return Path + "." + Name;
            else
                return Name;
        }

        /// <summary>
        /// Uses the same bracket format as the constructor's suffix. It returns null when
        /// `MaxLength` is null and both bounds are 0.
        /// </summary>
        public string DetermineValueRange()
        {
            if (MaxLength != null)
            {
                return "(" + MaxLength + ")";
            }
            if (Minimum != 0 || Maximum != 0)
            {
                var range = string.Empty;
                if (ExclusiveMinimum)
                    range += "(";
                else
                    range += "[";

                if (Minimum != 0)
                    range += Minimum.ToString();

                range += ",";

                if (Maximum != 0)
                    range += Maximum.ToString();

                if (ExclusiveMaximum)
                    range += ")";
                else
                    range += "]";

                return range;
            }
            return null;
        }

        /// <summary>
        /// Strips the first and last characters of the array's string form and splits on ", ". For
        /// example, ["id","name"] becomes "[id, name]", then "id, name", then "id" and "name". An
        /// empty array yields a single empty name.
        /// </summary>
        public void AddRequiredElements(BsonDocument requiredSchema)
        {
            string scale = null;
            var required = requiredSchema.GetValue("required", null);
            if (required != null)
            {
                scale = required.ToString();
                scale = scale.Remove(scale.Length - 1).Remove(0, 1);
            }

            if (scale != null)
            {
                var reqs = scale.Split(new string[] { ", " }, System.StringSplitOptions.None);

                foreach (var item in reqs)
                {
                    RequiredElement requiredElement;
                    // A root node has no name, so its entries keep a null path. That matches root
                    // children, whose Path is also null.
                    if (!string.IsNullOrEmpty(this.Name))
                        requiredElement = new RequiredElement(item, this.FullPath());
                    else
                        requiredElement = new RequiredElement(item);

                    RequiredPathList.Add(requiredElement);
                }
            }
        }

        public void SetSubSchemasRequired()
        {
            // For each required entry, only the first child with the same Name and Path is
            // flagged. Entries that match no child are ignored.
            if (RequiredPathList.Count != 0 && this.SubSchemas.Count != 0)
            {
                foreach (var rq in this.RequiredPathList)
                    SubSchemas.FirstOrDefault(x => x.Name == rq.Name && x.Path == rq.Path)?.SetRequired();
            }
        }

        public void SetRequired()
        {
            IsRequired = true;
        }

        public class RequiredElement
        {
            public string Name { get; set; }
            public string Path { get; set; }

            public RequiredElement(string name, string path = null)
            {
                var mongoName = new MongoElementNameSupport(name, path);
                Name = mongoName.Name;
                Path = mongoName.Path;
            }
        }

        /// <summary>
        /// Splits at the last dot only, so "a.b.c" gives Name "c" and Path "a.b", prefixed by any
        /// given path.
        /// </summary>
        public class MongoElementNameSupport
        {
            public string Name { get; set; }
            public string Path { get; set; }

            public MongoElementNameSupport(string name, string path)
            {
                if (!string.IsNullOrEmpty(name) && name.Contains('.'))
                {
                    Name = name.Substring(name.LastIndexOf(".") + 1);
                    if (string.IsNullOrEmpty(path))
                        Path = name.Substring(0, name.LastIndexOf("."));
                    else
                        Path = path + "." + name.Substring(0, name.LastIndexOf("."));
                }
                else
                {
                    Name = name;
                    Path = path;
                }
            }
        }
    }
}
