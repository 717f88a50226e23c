/*
 * Exercises the export writers in a temporary directory that each test instance creates and then
 * deletes recursively in Dispose. The HTML tests write a full set of stylesheets and transform
 * small XML through them. One stylesheet renders a table's name and columns; the others are plain
 * ones for the remaining page types. The other tests cover where the XML writers place pages and
 * what JSON the search models and the search index writer produce.
 */
using System;
using System.IO;
using System.Xml.Linq;
using ValbeRio.Tools.Export.XmlExportTools.Json;
using ValbeRio.Tools.Export.XmlExportTools.Json.JsonModel;
using ValbeRio.Tools.XmlExportTools;
using Xunit;
using ObjectType = Brivitro.Shared.Enums.SharedObjectTypeEnum.ObjectType;

namespace Brivitro.Desktop.Tests
{
    public class ExportToolsTests : IDisposable
    {
        /// <summary>
        /// The GUID in the name keeps separate test instances from sharing one directory.
        /// </summary>
        private readonly string dir = Path.Combine(Path.GetTempPath(), "brivitro-export-" + Guid.NewGuid().ToString("N"));

        public ExportToolsTests()
        {
            Directory.CreateDirectory(dir);
        }

        public void Dispose()
        {
            Directory.Delete(dir, true);
        }

        private string WriteStylesheets()
        {
            string xsl = Path.Combine(dir, "xsl");
            Directory.CreateDirectory(xsl);
            string other = "<xsl:stylesheet version=\"1.0\" xmlns:xsl=\"http://www.w3.org/1999/XSL/Transform\">"
                + "<xsl:output method=\"html\"/><xsl:template match=\"/\"><p>other</p></xsl:template></xsl:stylesheet>";
            // Each of these page types gets a stylesheet that only prints <p>other</p>, because
            // the writer fails if any one of them is missing.
            foreach (var name in new[] { "index", "documentation", "function", "functions", "module", "modules",
                "procedure", "procedures", "tables", "view", "views" })
                File.WriteAllText(Path.Combine(xsl, name + ".xsl"), other);
            // This stylesheet matches /Table and writes the Name as a heading and each
            // Columns/Column as a list item.
            File.WriteAllText(Path.Combine(xsl, "table.xsl"),
                "<xsl:stylesheet version=\"1.0\" xmlns:xsl=\"http://www.w3.org/1999/XSL/Transform\">"
                + "<xsl:output method=\"html\"/><xsl:template match=\"/Table\"><html><body><h1><xsl:value-of select=\"Name\"/></h1>"
                + "<xsl:for-each select=\"Columns/Column\"><li><xsl:value-of select=\".\"/></li></xsl:for-each></body></html>"
                + "</xsl:template></xsl:stylesheet>");
            return xsl;
        }

        [Fact]
        public void HtmlExport_TransformsSmallXmlThroughTheStylesheetOfItsPageType()
        {
            // The writer takes the output folder first and the stylesheet folder second.
            var writer = new HtmlFromXmlWriter(Path.Combine(dir, "out"), WriteStylesheets());
            var document = XDocument.Parse("<Table><Name>Orders</Name><Columns><Column>id</Column><Column>total</Column></Columns></Table>");

            // The relative name tables/orders becomes out/tables/orders.html, and the Table type
            // chooses table.xsl for the transform.
            writer.Write(document, Path.Combine("tables", "orders"), TransformationTypes.Table);
            writer.Write(XDocument.Parse("<Index/>"), "index", TransformationTypes.NotSet);

            string html = File.ReadAllText(Path.Combine(dir, "out", "tables", "orders.html"));
            Assert.Contains("<h1>Orders</h1>", html);
            Assert.Contains("<li>total</li>", html);
            // A type without its own stylesheet falls back to the index one.
            Assert.Contains("<p>other</p>", File.ReadAllText(Path.Combine(dir, "out", "index.html")));
        }

        [Fact]
        public void HtmlExport_NeedsAllItsStylesheets()
        {
            string xsl = WriteStylesheets();
            File.Delete(Path.Combine(xsl, "views.xsl"));
            // The constructor already fails when views.xsl is missing, before anything is written.
            Assert.ThrowsAny<Exception>(() => new HtmlFromXmlWriter(Path.Combine(dir, "out"), xsl));
        }

        [Fact]
        public void XmlWriters_PlacePagesByType()
        {
            // XmlWriter puts a table page under content and an index page at its root, while
            // XmlExportWriter writes the table page directly into its own folder.
            new XmlWriter(dir).Write(XDocument.Parse("<Table/>"), "orders", TransformationTypes.Table);
            new XmlWriter(dir).Write(XDocument.Parse("<Index/>"), "index", TransformationTypes.Index);
            new XmlExportWriter(Path.Combine(dir, "flat")).Write(XDocument.Parse("<Table/>"), "orders", TransformationTypes.Table);

            Assert.True(File.Exists(Path.Combine(dir, "content", "orders.xml")));
            Assert.True(File.Exists(Path.Combine(dir, "index.xml")));
            Assert.Equal("Table", XDocument.Load(Path.Combine(dir, "flat", "orders.xml")).Root.Name.LocalName);
        }

        [Fact]
        public void JsonSearchModel_OfATable()
        {
            var table = new TableSearchModel(ObjectType.Table, "Orders", "Sales", "tables/orders.html", "id");
            // Empty and null names are dropped and a null list is accepted, so the columns end up
            // as the key column id followed by total.
            table.AddColumns(new[] { "", null, "total" });
            table.AddColumns(null);

            string json = table.GetJson();

            Assert.Contains("\"type\":\"table\"", json);
            Assert.Contains("\"name\":\"Orders\"", json);
            // With a title, the full name is the name followed by the title in parentheses.
            Assert.Contains("\"full-name\":\"Orders (Sales)\"", json);
            Assert.Contains("\"title\":\"Sales\"", json);
            Assert.Contains("\"columns\":[\"id\",\"total\"]", json);
        }

        [Fact]
        public void JsonSearchModel_NamesAndIndexFile()
        {
            // A database is listed as "documentation"; without a title the full name is the name.
            Assert.Contains("\"type\":\"documentation\"", new BaseSearchModel(ObjectType.Database, "Sales", "index.html").GetJson());
            Assert.Contains("\"full-name\":\"Orders\"", new BaseSearchModelWithTitle(ObjectType.Table, "Orders", "", "o.html").GetJson());

            var writer = new JsonWriter(Path.Combine(dir, "search"));
            // BeginFile, Write and EndFile have to run in this order: the first opens the array
            // and the last closes it.
            writer.BeginFile();
            writer.Write(new BaseSearchModel("table", "Orders", "o.html"));
            writer.EndFile();

            string text = File.ReadAllText(Path.Combine(dir, "search", "search.json.js"));
            Assert.StartsWith("window._search = [", text);
            // Each entry is followed by a comma, including the last one before the closing
            // bracket.
            Assert.Contains("\"url\":\"o.html\"},", text);
            Assert.EndsWith("]", text);
        }
    }
}
