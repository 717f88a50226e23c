/*
 * Builds a flat list of database object categories for documentation, where each entry has an Id
 * and a ParentId. Tables, views, functions and procedures are roots, and their keys, triggers,
 * relations and dependencies hang beneath them. Ids come from a static counter that every
 * construction increments. A parent must therefore be constructed before its children so its Id
 * exists to pass down. The display name comes from the subtype through the shared enum helper.
 */
using System;
using ObjectTypeEnum = Brivitro.Shared.Enums.SharedObjectTypeEnum;
using System.ComponentModel;

namespace Brivitro.Documentation
{
    public class DocDBObjects
    {
        public ObjectTypeHierarchy ObjectType { get; set; }
        public String Name
        {
            get
            {
                // The name reads the subtype, not the type, so a child such as Table/Key shows the
                // Key label rather than Table.
                return ObjectTypeEnum.TypeToStringForMenu(ObjectType.ObjectSubtype);
            }
        }
        public int Id { get; set; }
        public int ParentId { get; set; }
        /// <summary>
        /// The counter is static and is not reset here, so a second call to LoadDocDBObjects
        /// continues numbering. For example, the first list gets 1–13 and the second gets 14–26,
        /// while parent links stay consistent within each list.
        /// </summary>
        public static int NextId { get; set; }

        public DocDBObjects(ObjectTypeEnum.ObjectType objectType, ObjectTypeEnum.ObjectType objectSubtype, int parentId = 0)
        {

            // The pre-increment makes the first Id 1, so the default parentId of 0 never matches a
            // real entry and marks a root.
            Id = ++NextId;
            ParentId = parentId;
            ObjectType = new ObjectTypeHierarchy(objectType, objectSubtype);
        }

        public static BindingList<DocDBObjects> LoadDocDBObjects()
        {
            BindingList<DocDBObjects> list = new BindingList<DocDBObjects>();
            // Roots pass the same value as type and subtype, which is exactly what
            // ObjectTypeHierarchy.IsType tests for.
            DocDBObjects table = new DocDBObjects(ObjectTypeEnum.ObjectType.Table, ObjectTypeEnum.ObjectType.Table);
            list.Add(table);
            list.Add(new DocDBObjects(ObjectTypeEnum.ObjectType.Table, ObjectTypeEnum.ObjectType.Key, table.Id));
            list.Add(new DocDBObjects(ObjectTypeEnum.ObjectType.Table, ObjectTypeEnum.ObjectType.Trigger, table.Id));
            list.Add(new DocDBObjects(ObjectTypeEnum.ObjectType.Table, ObjectTypeEnum.ObjectType.Relation, table.Id));
            list.Add(new DocDBObjects(ObjectTypeEnum.ObjectType.Table, ObjectTypeEnum.ObjectType.Dependency, table.Id));

            DocDBObjects view = new DocDBObjects(ObjectTypeEnum.ObjectType.View, ObjectTypeEnum.ObjectType.View);
            list.Add(view);
            list.Add(new DocDBObjects(ObjectTypeEnum.ObjectType.View, ObjectTypeEnum.ObjectType.Key, view.Id));
            list.Add(new DocDBObjects(ObjectTypeEnum.ObjectType.View, ObjectTypeEnum.ObjectType.Relation, view.Id));
            list.Add(new DocDBObjects(ObjectTypeEnum.ObjectType.View, ObjectTypeEnum.ObjectType.Dependency, view.Id));

            DocDBObjects function = new DocDBObjects(ObjectTypeEnum.ObjectType.Function, ObjectTypeEnum.ObjectType.Function);
            list.Add(function);
            list.Add(new DocDBObjects(ObjectTypeEnum.ObjectType.Function, ObjectTypeEnum.ObjectType.Dependency, function.Id));

            DocDBObjects procedure = new DocDBObjects(ObjectTypeEnum.ObjectType.Procedure, ObjectTypeEnum.ObjectType.Procedure);
            list.Add(procedure);
            list.Add(new DocDBObjects(ObjectTypeEnum.ObjectType.Procedure, ObjectTypeEnum.ObjectType.Dependency, procedure.Id));

            return list;
        }

    }
}
