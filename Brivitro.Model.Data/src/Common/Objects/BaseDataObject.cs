/*
 * Holds the columns shared by documented database objects, read from one DbDataReader row. An
 * instance is filled either through the reader constructor or by calling Initialize on one made
 * with the parameterless constructor. Initialize is virtual, so derived classes can read further
 * columns on top of these, and NameWithTitle combines Name and Title for display.
 */
using Brivitro.Helpers.Extensions;
using Brivitro.Model.Data.Common.Interfaces;
using System;
using System.Data.Common;

namespace Brivitro.Model.Data.Common.Objects
{
    public class BaseDataObject : Data.Interfaces.Initialization.DbDataReader.IInitializable, IStatus
    {
        public int Id { get; set; }
        public string Schema { get; set; }
        public string Name { get; set; }

        public string ExternalId { get; set; }

        public string Title { get; set; }
        public int DatabaseId { get; set; }
        public string Description { get; set; }
        public string ObjectType { get; set; }
        public DateTime? SynchronizationDate { get; set; }
        public string Status { get; set; }
        public string Definition { get; set; }
        public DateTime? DbmsLastModificationDate { get; set; }
        public DateTime? DbmsCreationDate { get; set; }
        /// <summary>
        /// With Name "orders" and Title "Customer orders" this gives "orders (Customer orders)"; a
        /// null or empty Title gives Name alone.
        /// </summary>
        public string NameWithTitle
        {
            get
            {
                if (!String.IsNullOrEmpty(Title))
                {
                    return Name + " (" + Title + ")";
                }
                else
                {
                    return Name;
                }
            }
        }

        public BaseDataObject()
        {
        }

        public BaseDataObject(DbDataReader data)
        {
            // Initialize is virtual, so an override in a derived class runs here, before that
            // class's own constructor body.
            Initialize(data);
        }

        public virtual void Initialize(DbDataReader data)
        {
            Id = data.Field<int>("id");
            Schema = data.Field<string>("schema");
            Name = data.Field<string>("name");
            Title = data.Field<string>("title");
            DatabaseId = data.Field<int>("database_id");
            Description = data.Field<string>("description");
            ObjectType = data.Field<string>("object_type");
            SynchronizationDate = data.Field<DateTime?>("synchronization_date");
            Status = data.Field<string>("status");
            Definition = data.Field<string>("definition");
            DbmsLastModificationDate = data.Field<DateTime?>("dbms_last_modification_date");
            DbmsCreationDate = data.Field<DateTime?>("dbms_creation_date");

            // Read with FieldOrDefault, unlike every other column above, which uses Field.
            ExternalId = data.FieldOrDefault<string>("external_id");
        }
    }
}
