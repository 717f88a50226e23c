/*
 * Holds a light summary of a table: id, base name, title, schema, object type and subtype, an
 * optional stats filter, and two display strings built from them. It can be filled from a lineage
 * tree node, a menu object or explicit values. Every setter is private, so the values are fixed
 * after construction.
 */
using Brivitro.Model.Data.Common.Objects;
using Brivitro.Shared.Enums;
using System.Data.Common;

namespace Brivitro.Model.Data.Tables.Tables
{
    public class TableSimpleData
    {
        public SharedObjectTypeEnum.ObjectType ObjectType { get; private set; }
        public SharedObjectSubtypeEnum.ObjectSubtype ObjectSubtype { get; private set; }
        public int TableId { get; private set; }
        public string TableName { get; private set; }
        public string Title { get; private set; }
        public string Schema { get; private set; }
        /// <summary>
        /// Set only by the last constructor; the other three leave it null.
        /// </summary>
        public string StatsWhereFilter { get; private set; }
        /// <summary>
        /// Adds the title in brackets unless it is null or blank: name orders with title Orders
        /// gives "orders (Orders)", and a title of " " gives just "orders".
        /// </summary>
        public string TableNameWithTitle
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(Title))
                    return this.TableName + " (" + Title + ")";
                else
                    return this.TableName;
            }
        }
        /// <summary>
        /// Prefixes the schema with a dot unless it is null or blank: schema sales and name orders
        /// give "sales.orders".
        /// </summary>
        public string TableNameWithSchema 
        {
            get
            {
                return !string.IsNullOrWhiteSpace(Schema)
                    ? Schema + '.' +TableName 
                    : TableName;
            }
        }
        /// <summary>
        /// TableName is taken from the tree node's base name, not its title.
        /// </summary>
        public TableSimpleData(DataLineage.IFlowDraggable treeNode)
        {
            this.TableId = treeNode.Id;
            this.TableName = treeNode.BaseName;
            this.Title = treeNode.Title;
            this.Schema = treeNode.Schema;
            this.ObjectType = treeNode.ObjectType;
            this.ObjectSubtype = treeNode.Subtype;
        }

        public TableSimpleData(ObjectForMenuObject objectForMenuObject)
        {
            this.TableId = objectForMenuObject.Id;
            this.TableName = objectForMenuObject.BaseName;
            this.Title = objectForMenuObject.Title;
            this.Schema = objectForMenuObject.Schema;
            this.ObjectType = objectForMenuObject.ObjectTypeEnum;
            this.ObjectSubtype = objectForMenuObject.ObjectSubtypeEnum;
        }
        public TableSimpleData(int id, string name, string title, string schema, SharedObjectTypeEnum.ObjectType objectType, SharedObjectSubtypeEnum.ObjectSubtype objectSubtype)
        {
            this.TableId = id;
            this.TableName = name;
            this.Title = title;
            this.Schema = schema;
            this.ObjectType = objectType;
            this.ObjectSubtype = objectSubtype;
        }

        public TableSimpleData(int id, string name, string title, string schema, string statsWhereFilter, SharedObjectTypeEnum.ObjectType objectType, SharedObjectSubtypeEnum.ObjectSubtype objectSubtype)
        {
            this.TableId = id;
            this.TableName = name;
            this.Title = title;
            this.Schema = schema;
            this.StatsWhereFilter = statsWhereFilter;
            this.ObjectType = objectType;
            this.ObjectSubtype = objectSubtype;
        }
    }
}
