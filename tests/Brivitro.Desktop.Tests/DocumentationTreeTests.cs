/*
 * Checks the documentation object tree, a flat list whose entries link to their parents by
 * ParentId, and how ObjectTypeHierarchy.IsType matches a type.
 */
using System.Collections.Generic;
using System.Linq;
using Brivitro.Documentation;
using Xunit;
using ObjectType = Brivitro.Shared.Enums.SharedObjectTypeEnum.ObjectType;

namespace Brivitro.Desktop.Tests
{
    public class DocumentationTreeTests
    {
        [Fact]
        public void ObjectTree_ListsEachTypeWithItsSubitems()
        {
            var list = DocDBObjects.LoadDocDBObjects();

            // Roots are the entries with ParentId 0, and they must come in the order table, view,
            // function, procedure.
            var roots = list.Where(x => x.ParentId == 0).ToList();
            Assert.Equal(new List<ObjectType> { ObjectType.Table, ObjectType.View, ObjectType.Function, ObjectType.Procedure }, roots.Select(x => x.ObjectType.ObjectType).ToList());
            var table = roots[0];
            // Subitems carry their kind in ObjectSubtype, and the table's four subitems must keep
            // this order.
            Assert.Equal(new List<ObjectType> { ObjectType.Key, ObjectType.Trigger, ObjectType.Relation, ObjectType.Dependency },
                list.Where(x => x.ParentId == table.Id).Select(x => x.ObjectType.ObjectSubtype).ToList());
            // Every non-root entry has to point at a parent that is present in the same list.
            Assert.All(list.Where(x => x.ParentId != 0), x => Assert.Contains(list, p => p.Id == x.ParentId));
            // Ids keep counting across loads.
            Assert.True(DocDBObjects.LoadDocDBObjects().First().Id > list.Last().Id);
        }

        [Fact]
        public void ObjectTypeHierarchy_IsTypeMatchesOnlyTopLevelEntries()
        {
            Assert.True(new ObjectTypeHierarchy(ObjectType.Table, ObjectType.Table).IsType(ObjectType.Table));
            // A hierarchy whose subtype differs from its type matches neither of them, so a
            // table's trigger counts neither as a table nor as a top-level trigger.
            Assert.False(new ObjectTypeHierarchy(ObjectType.Table, ObjectType.Trigger).IsType(ObjectType.Table));
            Assert.False(new ObjectTypeHierarchy(ObjectType.Table, ObjectType.Trigger).IsType(ObjectType.Trigger));
        }
    }
}
