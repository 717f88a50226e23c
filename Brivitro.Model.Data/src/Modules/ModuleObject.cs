/*
 * Fills module properties from the current row of a DbDataReader by column name, then passes the
 * same reader to the base custom-fields initializer. The derived class reads three extra columns
 * and sets Source before delegating upward, so a derived instance fills its own fields first, then
 * every module field, then the base data. Name and Id are aliases over Title and ModuleId.
 */
using System;
using System.Data.Common;
using Brivitro.Helpers.Extensions;
using Brivitro.Model.Data.Common.CustomFields;
using Brivitro.Model.Data.Common.Interfaces;
using Brivitro.Model.Data.Interfaces;
using Brivitro.Model.Data.Interfaces.Initialization.DbDataReader;

namespace Brivitro.Model.Data.Modules
{
    [Obsolete("DEV-9910 Export")]
    public class ModuleObject : CustomFieldsData, IInitializable, IBasicIdentification, IDescription, IId, ITitle
    {
        #region Properties
        public int ModuleId { get; set; }
        public string Title { get; set; }
        public int DatabaseId { get; set; }
        public string Description { get; set; }
        public string DescriptionPlain { get; set; }
        public string ErdLinkStyle { get; set; }
        public bool? ErdShowTypes { get; set; }
        public string DisplayDocumentationNameMode { get; set; }

        public string Name
        {
            get => Title;
            set => Title = value;
        }

        public int Id
        {
            get => ModuleId;
            set => ModuleId = value;
        }

        public bool ErdShowNullable { get; set; }

        #endregion
        public ModuleObject()
        {

        }
        /// <summary>
        /// Calls the virtual overload, so the most-derived override runs; the derived reader
        /// constructor chains to the parameterless base constructor, so the row is read only once.
        /// </summary>
        public ModuleObject(System.Data.Common.DbDataReader data)
        {
            Initialize(data);
        }

        public override void Initialize()
        {
            base.Initialize();
        }
        public override void Initialize(System.Data.Common.DbDataReader data)
        {
            // The reader must already be positioned on a row that has every column named here.
            ModuleId = data.Field<int>("module_id");
            Title = data.Field<string>("title");
            DatabaseId = data.Field<int>("database_id");
            Description = data.Field<string>("description");
            DescriptionPlain = data.Field<string>("description_plain");
            ErdLinkStyle = data.Field<string>("erd_link_style");
            ErdShowTypes = data.Field<bool?>("erd_show_types");
            DisplayDocumentationNameMode = data.Field<string>("display_documentation_name_mode");
            ErdShowNullable = data.Field<bool>("erd_show_nullable");
            // The base call comes after the module columns, so the base initializer sees the same
            // row once these properties are set.
            base.Initialize(data);
        }
    }

    [Obsolete("DEV-9910")]
    public class ModuleWithoutDescriptionObject : ModuleObject, IInitializable, INameSource, IName, IMoveable
    {
        /// <summary>
        /// Hides the inherited Name alias with separate storage: through a ModuleObject reference
        /// Name still returns Title, while through this type it returns the "name" column.
        /// </summary>
        public new string Name { get; set; }
        public string DatabaseTitle { get; set; }
        public string DatabaseType { get; set; }
        public string Source { get; set; }

        public ModuleWithoutDescriptionObject()
        {

        }
        public ModuleWithoutDescriptionObject(System.Data.Common.DbDataReader data)
        {
            Initialize(data);
        }

        public override void Initialize()
        {
            base.Initialize();
        }
        public override void Initialize(System.Data.Common.DbDataReader data)
        {
            Name = data.Field<string>("name");
            DatabaseTitle= data.Field<string>("database_title");
            DatabaseType = data.Field<string>("database_type");
            // Source is fixed to "USER" whatever the row holds.
            Source = "USER";
            // Runs the ModuleObject mapping, which in turn calls the custom-fields initializer.
            base.Initialize(data);
        }
    }
}
