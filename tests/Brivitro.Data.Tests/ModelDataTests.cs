/*
 * Checks how the model's row-backed objects read a single data row, and how a few selection and
 * relationship objects derive their state. Row adds the values as a row, opens a reader over the
 * table and advances it once. Each constructor is therefore given a reader already positioned on
 * the row. Because each test builds a new table, that row is the one just added. The remaining
 * tests set properties directly and check the flags and titles derived from them.
 */
using System;
using System.Data;
using Brivitro.Model.Data.Domain;
using Xunit;

namespace Brivitro.Data.Tests
{
    /// <summary>
    /// Repository rows read into the desktop object model (Brivitro.Model.Data) and the commands' result objects (Brivitro.Data.Base).
    /// </summary>
    public class ModelDataTests
    {
        private static DataTableReader Row(DataTable table, params object[] values)
        {
            // The values must follow the order in which the columns were added.
            table.Rows.Add(values);
            var reader = table.CreateDataReader();
            // Read moves to the first row, and without it the constructor would find no current
            // row to read.
            reader.Read();
            return reader;
        }

        [Fact]
        public void Domain_read_from_a_row_gives_its_node()
        {
            var table = new DataTable();
            foreach (var name in new[] { "domain_id", "workflow_status_id" })
                table.Columns.Add(name, typeof(int));
            foreach (var name in new[] { "title", "type", "modified_by", "created_by" })
                table.Columns.Add(name, typeof(string));
            table.Columns.Add("creation_date", typeof(DateTime));
            table.Columns.Add("last_modification_date", typeof(DateTime));
            // The values follow the column order: ids 3 and 1, then title, type, modified_by,
            // created_by and the two dates.
            using (var reader = Row(table, 3, 1, "Sales", "BUSINESS", "admin", "admin", DateTime.Now, DateTime.Now))
            {
                var domain = new DomainObjectWithoutDescription(reader);

                // The node's display text comes from the title column, "Sales".
                Assert.Equal("Sales", domain.ObjectNode.DisplayText);
            }
        }

        [Fact]
        public void Area_domain_link_row_without_a_link_gives_a_null_link_id()
        {
            var table = new DataTable();
            table.Columns.Add("owner_id", typeof(int));
            table.Columns.Add("owner_type", typeof(string));
            table.Columns.Add("link_id", typeof(int));
            table.Columns.Add("object_id", typeof(int));
            table.Columns.Add("object_type", typeof(string));
            // The DBNull in link_id must become a null LinkId, while object_id 9 becomes
            // LinkedObjectId.
            using (var reader = Row(table, 4, "AREA", DBNull.Value, 9, "TABLE"))
            {
                var link = new AreaDomainLinkObject(reader);

                Assert.Null(link.LinkId);
                Assert.Equal(9, link.LinkedObjectId);
            }
        }

        [Fact]
        public void Domain_or_area_row_is_for_adding_or_removing_as_its_selection_changes()
        {
            // The first object has no LinkId and is unselected. The second has LinkId 7 and starts
            // selected.
            var unlinked = new Brivitro.Model.Data.Common.Objects.DomainsAreasLinkSelectable { Id = 3 };
            var linked = new Brivitro.Model.Data.Common.Objects.DomainsAreasLinkSelectable { Id = 4, LinkId = 7, IsSelected = true };

            // Selecting the unlinked object marks it for adding, and clearing the linked one marks
            // it for removing. Neither gets the opposite flag.
            unlinked.IsSelected = true;
            linked.IsSelected = false;

            Assert.True(unlinked.IsForAdding);
            Assert.True(linked.IsForRemoving);
            Assert.False(linked.IsForAdding || unlinked.IsForRemoving);
        }

        [Fact]
        public void Elasticsearch_index_keeps_the_database_it_was_read_from()
        {
            // The second constructor argument is kept as DatabaseName.
            var index = new Brivitro.Model.Data.Object.ObjectSynchronizationForElasticsearchObject("orders", "cluster1");

            Assert.Equal("cluster1", index.DatabaseName);
        }

        [Fact]
        public void Relationship_type_shows_the_title_of_its_direction()
        {
            var glossary = new Brivitro.Model.Data.Glossary.TermRelationshipTypeObject { TypeId = 1, Title = "contains", TitleReverse = "is part of" };
            var businessGlossary = new Brivitro.Model.Data.BusinessGlossary.TermRelationshipTypeObject { TypeId = 1, Title = "contains", TitleReverse = "is part of" };
            var commands = new Brivitro.Data.Base.Commands.Results.BusinessGlossary.TermRelationshipTypeObject { TypeId = 1, Title = "contains", TitleReverse = "is part of" };

            // With IsReverse false, each of the three classes shows Title. Once it is set to true,
            // they show TitleReverse.
            Assert.Equal("contains", glossary.RelationshipType.TypeTitle);
            Assert.Equal("contains", businessGlossary.RelationshipType.TypeTitle);
            Assert.Equal("contains", commands.RelationshipType.TypeTitle);
            // A chained assignment sets IsReverse on all three objects in one statement.
            glossary.IsReverse = businessGlossary.IsReverse = commands.IsReverse = true;
            Assert.Equal("is part of", glossary.RelationshipType.TypeTitle);
            Assert.Equal("is part of", businessGlossary.RelationshipType.TypeTitle);
            Assert.Equal("is part of", commands.RelationshipType.TypeTitle);
        }
    }
}
