/*
 * Defines four folder object kinds for databases, data sources, domains and glossaries. Each class
 * sets only its own enum member and type string. All four share the singular label "folder" and
 * set IsFolder to true. None implements the following or feedback interfaces, and each instance
 * returns itself as its shared support.
 */
using Brivitro.Shared.Enums;

#nullable enable
namespace Brivitro.Shared.ObjectTypesSupport.ObjectTypes
{
    /// <summary>
    /// Folder kind for databases; its type string comes from FOLDER_DATABASE_TYPE_STRING and its
    /// enum member is Folder_Database.
    /// </summary>
    public class FolderDatabaseObjectTypeSupportShared : BaseObjectTypeSupportShared, IObjectTypeSupportShared
    {
        #region Constants
        private const string FOLDER_DATABASE_TYPE_STRING = "FOLDER_DATABASE";
        #endregion
        #region Variables
        #endregion
        #region Properties
        /// <summary>
        /// Lower-case "folder" is shared by all four folder classes, so they show the same singular
        /// label.
        /// </summary>
        public override string SingleString => "folder";
        public override SharedObjectTypeEnum.ObjectType ObjectType => SharedObjectTypeEnum.ObjectType.Folder_Database;
        public override IObjectTypeSupportShared SharedObjectTypeSupport => this;
        public override string TypeString => FOLDER_DATABASE_TYPE_STRING;
        public override bool IsFolder => true;

        #endregion
    }

    /// <summary>
    /// Folder kind for data sources; same shape as the database folder, differing only in enum
    /// member and type string.
    /// </summary>
    public class FolderDataSourcesObjectTypeSupportShared : BaseObjectTypeSupportShared, IObjectTypeSupportShared
    {
        #region Constants
        private const string FOLDER_DATASOURCES_TYPE_STRING = "FOLDER_DATASOURCES";
        #endregion
        #region Variables
        #endregion
        #region Properties
        public override string SingleString => "folder";
        public override SharedObjectTypeEnum.ObjectType ObjectType => SharedObjectTypeEnum.ObjectType.Folder_DataSources;
        public override IObjectTypeSupportShared SharedObjectTypeSupport => this;
        public override string TypeString => FOLDER_DATASOURCES_TYPE_STRING;
        public override bool IsFolder => true;
        #endregion
    }

    /// <summary>
    /// Folder kind for domains; its type string is FOLDER_DOMAIN, while its enum member is
    /// Folder_Domains.
    /// </summary>
    public class FolderDomainsObjectTypeSupportShared : BaseObjectTypeSupportShared, IObjectTypeSupportShared
    {
        #region Constants
        private const string FOLDER_DOMAIN_TYPE_STRING = "FOLDER_DOMAIN";
        #endregion
        #region Variables
        #endregion
        #region Properties
        public override string SingleString => "folder";
        public override SharedObjectTypeEnum.ObjectType ObjectType => SharedObjectTypeEnum.ObjectType.Folder_Domains;
        public override IObjectTypeSupportShared SharedObjectTypeSupport => this;
        public override string TypeString => FOLDER_DOMAIN_TYPE_STRING;
        public override bool IsFolder => true;
        #endregion
    }
    /// <summary>
    /// Folder kind for glossaries; same shape as the other three folders, with its own enum member
    /// and type string.
    /// </summary>
    public class FolderGlossariesObjectTypeSupportShared : BaseObjectTypeSupportShared, IObjectTypeSupportShared
    {
        #region Constants
        private const string FOLDER_GLOSSARIES_TYPE_STRING = "FOLDER_GLOSSARIES";
        #endregion
        #region Variables
        #endregion
        #region Properties
        public override string SingleString => "folder";
        public override SharedObjectTypeEnum.ObjectType ObjectType => SharedObjectTypeEnum.ObjectType.Folder_Glossaries;
        public override IObjectTypeSupportShared SharedObjectTypeSupport => this;
        public override string TypeString => FOLDER_GLOSSARIES_TYPE_STRING;
        /// <summary>
        /// IsFolder is true here, as in the other three classes.
        /// </summary>
        public override bool IsFolder => true;
        #endregion
    }
}
