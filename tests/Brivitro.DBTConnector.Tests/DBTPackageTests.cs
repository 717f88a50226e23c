/*
 * Tests DBTPackage, whose constructor reads dbt_project.yml to find target-path and then reads
 * manifest.json and catalog.json under that path. WriteProject writes the files, leaving any of
 * them out or replacing it to reach each error path. A missing or broken project file or manifest
 * throws DBTException. A missing or broken catalog only sets HasWarnings and WarningMessage, and
 * the catalog data stays null. Each test gets its own temp folder, which Dispose deletes.
 */
using System;
using System.IO;
using System.Linq;
using Brivitro.DBTConnector;
using Xunit;

namespace Brivitro.DBTConnector.Tests
{
    /// <summary>
    /// Each test writes a small dbt project (dbt_project.yml, target/manifest.json,
    /// target/catalog.json) into a temp folder and imports it with DBTPackage.
    /// </summary>
    public class DBTPackageTests : IDisposable
    {
        /// <summary>
        /// Built from a new Guid per instance, and xUnit creates one instance per test, so tests
        /// never share a folder.
        /// </summary>
        private readonly string dir = Path.Combine(Path.GetTempPath(), "dbt-" + Guid.NewGuid().ToString("N"));

        /// <summary>
        /// Holds two models, a seed and a source, plus a relationships test linking
        /// orders.customer_id to customers.id and a not_null test on orders.customer_id. The test's
        /// model value wraps ref('orders') in get_where_subquery, and the assertions expect the
        /// importer to resolve it to orders.
        /// </summary>
        private const string Manifest = @"{
  ""nodes"": {
    ""model.shop.customers"": { ""resource_type"": ""model"", ""database"": ""dw"", ""schema"": ""sales"", ""name"": ""customers"", ""alias"": ""customers"",
      ""unique_id"": ""model.shop.customers"", ""description"": ""Customers"", ""raw_sql"": ""select * from raw"", ""config"": { ""materialized"": ""table"" },
      ""columns"": { ""id"": { ""name"": ""id"", ""description"": ""Key"", ""data_type"": ""int"" } } },
    ""model.shop.orders"": { ""resource_type"": ""model"", ""database"": ""dw"", ""schema"": ""sales"", ""name"": ""orders"", ""alias"": ""orders"",
      ""unique_id"": ""model.shop.orders"", ""config"": { ""materialized"": ""view"" },
      ""columns"": { ""customer_id"": { ""name"": ""customer_id"" } } },
    ""seed.shop.countries"": { ""resource_type"": ""seed"", ""database"": ""dw"", ""schema"": ""ref"", ""name"": ""countries"", ""unique_id"": ""seed.shop.countries"" },
    ""test.shop.rel"": { ""resource_type"": ""test"", ""unique_id"": ""test.shop.rel"", ""depends_on"": { ""nodes"": [""model.shop.customers"", ""model.shop.orders""] },
      ""test_metadata"": { ""name"": ""relationships"", ""kwargs"": { ""to"": ""ref('customers')"", ""field"": ""id"", ""column_name"": ""customer_id"", ""model"": ""{{ get_where_subquery(ref('orders')) }}"" } } },
    ""test.shop.nn"": { ""resource_type"": ""test"", ""unique_id"": ""test.shop.nn"", ""depends_on"": { ""nodes"": [""model.shop.orders""] },
      ""test_metadata"": { ""name"": ""not_null"", ""kwargs"": { ""column_name"": ""customer_id"" } } }
  },
  ""sources"": {
    ""source.shop.raw.payments"": { ""database"": ""raw"", ""schema"": ""stripe"", ""name"": ""payments"", ""package_name"": ""shop"", ""unique_id"": ""source.shop.raw.payments"" }
  },
  ""parent_map"": { ""model.shop.orders"": [""model.shop.customers""] }
}";

        /// <summary>
        /// Has an entry only for customers, in upper case. ID matches the manifest's id column
        /// case-insensitively, EMAIL exists only here, and the null comment covers a missing
        /// comment.
        /// </summary>
        private const string Catalog = @"{
  ""nodes"": {
    ""model.shop.customers"": { ""unique_id"": ""model.shop.customers"",
      ""metadata"": { ""type"": ""BASE TABLE"", ""database"": ""DW"", ""schema"": ""SALES"", ""name"": ""CUSTOMERS"", ""comment"": null },
      ""columns"": { ""ID"": { ""name"": ""ID"", ""type"": ""INTEGER"", ""index"": 1 }, ""EMAIL"": { ""name"": ""EMAIL"", ""type"": ""TEXT"", ""comment"": ""Mail"", ""index"": 2 } } }
  }
}";

        /// <summary>
        /// A null argument skips that file, while the target folder is still created, so only the
        /// file itself is missing. The default yaml sets target-path to target, which is where the
        /// JSON files are written.
        /// </summary>
        private void WriteProject(string yaml = "name: shop\ntarget-path: \"target\"\n", string manifest = Manifest, string catalog = Catalog)
        {
            Directory.CreateDirectory(Path.Combine(dir, "target"));
            if (yaml != null) File.WriteAllText(Path.Combine(dir, "dbt_project.yml"), yaml);
            if (manifest != null) File.WriteAllText(Path.Combine(dir, "target", "manifest.json"), manifest);
            if (catalog != null) File.WriteAllText(Path.Combine(dir, "target", "catalog.json"), catalog);
        }

        public void Dispose()
        {
            // Deletes recursively; the existence check matters for
            // MissingFolder_ThrowsDBTException, which never creates the folder.
            if (Directory.Exists(dir)) Directory.Delete(dir, true);
        }

        [Fact]
        public void Import_GivesModelsSourcesAndRelationships()
        {
            WriteProject();
            var package = new DBTPackage(dir);

            Assert.False(package.HasWarnings);
            var models = package.GetModelNodes();
            Assert.Equal(new[] { "customers", "orders" }, models.Select(m => m.Name).OrderBy(n => n));

            // Manifest and catalog columns merge case-insensitively; catalog-only columns follow.
            var customers = models.Single(m => m.Name == "customers");
            Assert.Equal("BASE TABLE", customers.CatalogType);
            Assert.Equal("table", customers.Materialized);
            // ID keeps the catalog's name and casing but takes its description and data type from
            // the manifest, and EMAIL is appended from the catalog with its index of 2.
            Assert.Equal(new[] { "ID", "EMAIL" }, customers.Columns.Select(c => c.Name));
            Assert.Equal("Key", customers.Columns[0].Description);
            Assert.Equal("int", customers.Columns[0].DataType);
            Assert.Equal("Mail", customers.Columns[1].Description);
            Assert.Equal(2, customers.Columns[1].Index);

            var orders = models.Single(m => m.Name == "orders");
            // The not_null test on orders.customer_id makes that column non-nullable.
            Assert.False(orders.Columns.Single().Nullable); // not_null test
            // The parents are read from the manifest's parent_map.
            Assert.Equal(new[] { "model.shop.customers" }, package.GetNodeParentsIds(orders));

            // Sources come first, then seeds in source form.
            Assert.Equal(new[] { "payments", "countries" }, package.GetSourceNodes().Select(s => s.Name));

            // There is exactly one relationship: the PK side is the model named in to with its
            // field, and the FK side is the tested model with its column_name.
            var relationship = Assert.Single(package.GetRelationships());
            Assert.Equal("customers", relationship.PKNode.Name);
            Assert.Equal("orders", relationship.FKNode.Name);
            Assert.Equal("id", relationship.PKColumnName);
            Assert.Equal("customer_id", relationship.FKColumnName);
        }

        [Fact]
        public void SingularTest_WithoutTestMetadata_IsSkipped()
        {
            // A singular test (a SQL file under tests/) has no test_metadata in the manifest.
            WriteProject(manifest: Manifest.Replace("\"nodes\": {", @"""nodes"": {
    ""test.shop.no_future_orders"": { ""resource_type"": ""test"", ""unique_id"": ""test.shop.no_future_orders"", ""depends_on"": { ""nodes"": [""model.shop.orders""] } },"));
            // The Replace inserts a test node that has depends_on but no test_metadata. The import
            // still succeeds, and the not_null and relationship results stay as they were.
            var package = new DBTPackage(dir);

            Assert.False(package.GetModelNodes().Single(m => m.Name == "orders").Columns.Single().Nullable);
            Assert.Single(package.GetRelationships());
        }

        [Fact]
        public void MissingCatalog_GivesWarning_AndStillReadsManifest()
        {
            WriteProject(catalog: null);
            var package = new DBTPackage(dir);

            Assert.True(package.HasWarnings);
            // The message names the resolved target folder and ends with a question for the user,
            // while both models still load with CatalogType null.
            Assert.StartsWith("Could not find catalog.json in directory: " + Path.Combine(dir, "target") + ".", package.WarningMessage);
            Assert.EndsWith("Import is still possible, but some data will not be saved. Do you want to continue?", package.WarningMessage);
            Assert.Null(package.Catalog);
            Assert.Equal(2, package.GetModelNodes().Count);
            Assert.Null(package.GetModelNodes().Single(m => m.Name == "customers").CatalogType);
        }

        [Fact]
        public void BrokenCatalog_GivesWarning()
        {
            // Invalid JSON in the catalog gives a warning rather than an exception, and the
            // manifest's two models still load.
            WriteProject(catalog: "{ \"nodes\": { \"x\": ! } }");
            var package = new DBTPackage(dir);

            Assert.StartsWith("Error occurred while reading catalog file: ", package.WarningMessage);
            Assert.Equal(2, package.GetModelNodes().Count);
        }

        [Theory]
        [InlineData("noyaml", "Could not find file dbt_project.yml in this directory")]
        [InlineData("notargetpath", "Could not find definition of target-path in dbt_project.yml")]
        [InlineData("nomanifest", "Could not find manifest.json in directory: ")]
        [InlineData("badmanifest", "Error while parsing file '")]
        public void ProjectOrManifestErrors_ThrowDBTException(string fault, string message)
        {
            // Each fault changes one input: no project file, a project file without target-path,
            // no manifest, or a manifest that does not parse. The remaining cases keep a yaml with
            // target-path so the import gets past the project file.
            WriteProject(
                yaml: fault == "noyaml" ? null : fault == "notargetpath" ? "name: shop\n" : "target-path: target\n",
                manifest: fault == "nomanifest" ? null : fault == "badmanifest" ? "{ \"nodes\": { ,," : Manifest);

            var ex = Assert.Throws<DBTException>(() => new DBTPackage(dir));
            Assert.StartsWith(message, ex.Message);
        }

        [Fact]
        public void MissingFolder_ThrowsDBTException()
        {
            // WriteProject is not called, so the folder does not exist and the message ends with
            // its exact path.
            var ex = Assert.Throws<DBTException>(() => new DBTPackage(dir));
            Assert.Equal("Directory does not exist: " + dir, ex.Message);
        }
    }
}
