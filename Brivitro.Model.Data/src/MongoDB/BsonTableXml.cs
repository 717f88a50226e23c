/*
 * Builds a column list for a MongoDB collection by walking sample documents (JSON, BSON, or XML
 * converted to JSON) and recording, for each field, the BSON type names seen. The public
 * AddDocument overloads feed the recursive private AddDocument. It uses GetColumn to find or
 * create a column keyed by name and parent path, then recurses into embedded documents and into
 * documents inside arrays. After each batch, DetermineTypes asks every column to settle its type.
 * AddSchema only reaches columns that already exist. The isXml flag is shared state set by the XML
 * path.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using Brivitro.Shared.Enums;
using MongoDB.Bson;
using MongoDB.Bson.Serialization;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Brivitro.Model.Data.MongoDB
{
    public class BsonTableXml
    {
        #region Properties

        /// <summary>
        /// Once set by AddXmlDocumentFromFile it is never reset, so documents added later also skip
        /// '#' fields.
        /// </summary>
        private bool isXml = false;

        public string Description { get; set; } = string.Empty;

        /// <summary>
        /// The counter is local to each recursive call, so the limit applies per nesting level of
        /// one document; the 11th already-known field on a level stops that level.
        /// </summary>
        private readonly int isNotNewCountThreshold = 10;

        public BsonSchema Schema { get; set; }

        public List<BsonColumn> Columns { get; set; }

        public string Name { get; set; }

        public string Collection { get; set; }

        public string Database { get; set; }

        public string ViewPipeline { get; set; }

        public SharedObjectTypeEnum.ObjectType Type { get; set; }

        #endregion

        #region Constructors

        public BsonTableXml(string name, string database, SharedObjectTypeEnum.ObjectType type = SharedObjectTypeEnum.ObjectType.Table, string viewPipeline = null)
        {
            this.Name = name;
            // Collection is set from the name argument.
            this.Collection = name;
            this.Type = type;
            this.Database = database;
            this.ViewPipeline = viewPipeline;
            this.Columns = new List<BsonColumn>();
        }
        #endregion
        #region Methods

        /// <summary>
        /// A JArray is handled element by element; a JObject becomes one document; any other token
        /// kind is ignored.
        /// </summary>
        public void AddDocument(JToken json)
        {
            if (json is JArray)
                this.AddDocument(json as JArray);
            else if (json is JObject)
            {
                var tableFromFile = BsonDocument.Parse(json.ToString());
                this.AddDocument(tableFromFile);
            }
        }
        /// <summary>
        /// Columns added after this call are not matched against the schema here.
        /// </summary>
        public void AddSchema(BsonSchema schema)
        {
            this.Schema = schema;

            foreach (BsonColumn a in Columns)
            {
                a.FindSchemaElem(Schema.Root);
            }
        }

        /// <summary>
        /// The reader is closed and disposed here, so the caller must not use it afterwards.
        /// </summary>
        public void AddXmlDocumentFromFile(XmlReader reader) {
            this.isXml = true;
            XmlDocument doc = new XmlDocument();
            reader.MoveToContent();
            doc.Load(reader);
            reader.Close();
            reader.Dispose();
            var obj = JObject.Parse(JsonConvert.SerializeXmlNode(doc));

            // Each string value becomes a number if it parses, trying long, then double, then
            // decimal with the current culture: "42" becomes a long and "3.5" a double.
            foreach (var prop in obj.Descendants().OfType<JValue>().Where(v => v.Type == JTokenType.String)) {
                // int
                if (long.TryParse((string)prop, out var lng))
                {
                    prop.Value = lng;
                }
                else if (double.TryParse((string)prop, out double fltexp))
                {
                    prop.Value = fltexp;
                }
                else if (decimal.TryParse((string)prop, out decimal dblfl))
                {
                    prop.Value = dblfl;
                }
            }

            var table = BsonDocument.Parse(obj.ToString());
            this.AddDocument(table);
        }

        /// <summary>
        /// Starts at an empty path and level 0; the recursive call raises it to 1 for top-level
        /// fields.
        /// </summary>
        public void AddDocument(BsonDocument document)
        {
            this.AddDocument(document, string.Empty, 0);
            this.DetermineTypes();

        }

        /// <summary>
        /// Types are determined once, after every element has been added.
        /// </summary>
        private void AddDocument(JArray array)
        {
            foreach (JToken token in array)
            {
                var doc = BsonDocument.Parse(token.ToString());
                this.AddDocument(doc, string.Empty, 0);
            }
            this.DetermineTypes();
        }
        /// <summary>
        /// Returns type labels such as "String" or "Int32[]"; for [1, "a", 2] it returns "Int32[]"
        /// and "String[]".
        /// </summary>
        private List<string> GetFieldDataType(BsonElement col)
        {
            List<string>  types = new List<string>();
            if (col.Value.BsonType.Equals(BsonType.Array))
            {
                var distinct = col.Value.AsBsonArray.Select(x => x.BsonType).Distinct();
                // More than three distinct element types collapse into the single label "mixed[]".
                if (distinct.Count() > 3)
                {
                    string r = "mixed[]";
                    types.Add(r);
                }
                else if (!distinct.Any())
                {
                    string r = "Null[]";
                    types.Add(r);
                }
                else
                {
                    foreach (var type in distinct)
                    {
                        string r = type.ToString() + "[]";
                        types.Add(r );
                    }
                }
            }
            else
            {
                var val = col.Value.BsonType;
                string tType = val.ToString();
                // A document with '#'-prefixed elements (a converted XML text node) takes the type
                // of its first such element instead of Document.
                var doc = col.Value as BsonDocument;
                if (doc != null && doc.Elements.Any(x => x.Name.StartsWith("#")))
                {
                    val = doc.Elements.Where(x => x.Name.StartsWith("#")).First().Value.BsonType;
                    tType = val.ToString();
                }
                types.Add(tType);
            }
            return types;
        }

        private void AddDocument(BsonDocument document, string parentPath, int level)
        {


            var notNewCounter = 0;
            // Checked on every recursive call; embedded values come from ToBsonDocument on
            // non-null documents.
            if (document == null) throw new ArgumentNullException("document", "Cant add null document");
            // Top-level fields get level 1, their children level 2, and so on.
            level++;
            foreach (BsonElement col in document)
            {
                // don't add columns with attributes (since they are getting added for the first time when column has sub columns - we don't want to duplicate it with attributes later)
                if (!this.isXml || !col.Name.StartsWith("#"))
                {
                    string colName = col.Name;
                    string path = parentPath;
                    // For parent "a" and field "b" this gives "a.b", which becomes the path of b's
                    // children; a column's own path is its parent's path.
                    string newParentPath = !string.IsNullOrEmpty(parentPath)
                        ? parentPath + "." + colName
                        : colName;

                    bool isNew;
                    BsonColumn newColumn = this.GetColumn(colName, path, level, out isNew);
                    
                    if (!isNew)
                    {
                        notNewCounter++;
                    }

                    if (notNewCounter > this.isNotNewCountThreshold)
                    {
                        // Returning leaves the rest of this level unprocessed, but the caller's
                        // level continues.
                        return;
                    }
                    // Every sighting of a column records its type, so later documents with another
                    // type for the same path are included.
                    newColumn.AddValue(GetFieldDataType(col));

                    // Only document elements of an array are recursed, all under the same path, so
                    // their fields merge into one set of columns.
                    if (col.Value.BsonType.Equals(BsonType.Array))
                    {
                        foreach (BsonValue BsonValue in (BsonArray)col.Value)
                        {
                            if (BsonValue.BsonType.Equals(BsonType.Document))
                            {
                                this.AddDocument(BsonValue.ToBsonDocument(), newParentPath, level);
                            }
                        }
                    }
                    else if (col.Value.BsonType.Equals(BsonType.Document))
                    {
                        this.AddDocument(col.Value.ToBsonDocument(), newParentPath, level);
                    }
                }
            }
        }

        /// <summary>
        /// Columns are matched by both name and path; isNew tells the caller whether one was
        /// created.
        /// </summary>
        private BsonColumn GetColumn(string colName, string colPath, int level, out bool isNew)
        {
            // we search by path + name since name only can be ambiguous (when field has the same name but different position in structure)
            foreach (BsonColumn col in this.Columns)
            {
                if (col.Name == colName
                    && col.Path == colPath)
                {
                    isNew = false;
                    return col;
                }
            }
            // Position is the count of existing columns with the same path plus one, so the third
            // new field under "a" gets 3.
            int pos = this.Columns.Where(x => x.Path == colPath).Count() + 1;
            var column = new BsonColumn(colName, colPath, pos, this.Collection, this.Database, this.Name, this.isXml)
            { Level = level };
            this.Columns.Add(column);
            isNew = true;
            return column;
        }

        /// <summary>
        /// Each call re-evaluates every column, not just those touched by the latest document.
        /// </summary>
        private void DetermineTypes()
        {
            foreach (BsonColumn c in this.Columns)
            {
                 c.DetermineType();
            }
        }

        #endregion
    }
}
