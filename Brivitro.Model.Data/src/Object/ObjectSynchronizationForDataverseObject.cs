/*
 * Maps Dataverse data into a synchronized object. A wrapper names the object type and carries the
 * source. Forms and views come from an Entity record and are read attribute by attribute. All
 * other types are treated as tables and read from EntityMetadata, with labels chosen by a language
 * setting.
 */
using Brivitro.Model.Data.Interfaces.Initialization.DbDataReader;
using System.Linq;
using Brivitro.Shared.Enums;
using static Brivitro.Shared.Enums.LanguageType;
using Microsoft.Xrm.Sdk;
using Microsoft.Xrm.Sdk.Metadata;
using System;
using System.Xml;

namespace Brivitro.Model.Data.Object
{
    public class ObjectSynchronizationForDataverseObject : ObjectSynchronizationObject, IInitializable
    {
        public ObjectSynchronizationForDataverseObject(DataverseObjectWrapper data, string databaseName, string url = "")
        {
            DatabaseName = databaseName;
            // Url defaults to an empty string when omitted.
            Url = url;
            Initialize(data);
        }

        /// <summary>
        /// Resets the schema before the type-specific fill; DatabaseName keeps the value it had
        /// before the call. The base initialization runs last.
        /// </summary>
        public void Initialize(DataverseObjectWrapper data)
        {
            string databaseName = DatabaseName;
            BaseInitialize();
            DatabaseName = databaseName;
            // Form goes to InitializeForm and View to the Entity overload, both needing Entity
            // set; any other type needs EntityMetadata and LanguageSetting.
            if (data.ObjectType == SharedObjectTypeEnum.ObjectType.Form)
            {
                InitializeForm(data.Entity);
            }
            else if (data.ObjectType == SharedObjectTypeEnum.ObjectType.View)
            {
                Initialize(data.Entity);
            }
            else
            {
                Initialize(data.EntityMetadata, data.LanguageSetting);
            }
            base.Initialize();
        }

        /// <summary>
        /// Always typed TABLE. SchemaName must be non-null because ToString is called on it; a
        /// missing description or display-name label gives null.
        /// </summary>
        public void Initialize(EntityMetadata data, LanguageTypeEnum languageSetting)
        {
            Type = "TABLE";
            Subtype = "TABLE";
            Name = data.LogicalName;
            Definition = string.Empty;
            ModifyDate = data.ModifiedOn;
            CreateDate = data.CreatedOn;
            ExternalId = data.SchemaName.ToString();

            // The user-localized setting uses the label in the user's language. The base-language
            // setting takes the first localized label, or null on an empty list. Any other setting
            // leaves Description and Title unchanged.
            if (languageSetting == LanguageTypeEnum.UserLocalizedLangauage)
            {
                Description = data.Description?.UserLocalizedLabel?.Label;
                Title = data.DisplayName?.UserLocalizedLabel?.Label;
            }
            else if (languageSetting == LanguageTypeEnum.OrganizationBaseLanguage)
            {
                Description = data.Description?.LocalizedLabels.ElementAtOrDefault(0)?.Label;
                Title = data.DisplayName?.LocalizedLabels.ElementAtOrDefault(0)?.Label;
            }
        }

        /// <summary>
        /// Each attribute is copied only when its key exists, so absent keys keep earlier values; a
        /// present value of another type makes its cast throw.
        /// </summary>
        public void Initialize(Entity data)
        {
            Type = "VIEW";
            Subtype = "VIEW";
            ExternalId = data.Id.ToString();

            if (data.Attributes.ContainsKey("fetchxml"))
            {
                // Schema becomes the name attribute of the first entity element in the fetch XML;
                // malformed XML makes LoadXml throw.
                XmlDocument xmlDoc = new XmlDocument();
                xmlDoc.LoadXml((string)data.Attributes["fetchxml"]);
                XmlNodeList listWithEntityNode = xmlDoc.GetElementsByTagName("entity");
                if (listWithEntityNode != null && listWithEntityNode.Count > 0)
                {
                    if (listWithEntityNode[0].Attributes?["name"] != null)
                    {
                        Schema = listWithEntityNode[0].Attributes?["name"].Value;
                    }
                }
            }

            if (data.Attributes.ContainsKey("offlinesqlquery"))
                Definition = (string)data.Attributes["offlinesqlquery"];

            if (data.Attributes.ContainsKey("description"))
                Description = (string)data.Attributes["description"];

            if (data.Attributes.ContainsKey("name"))
                Name = (string)data.Attributes["name"];

            if (data.Attributes.ContainsKey("modifiedon"))
                ModifyDate = (DateTime) data.Attributes["modifiedon"];

            if (data.Attributes.ContainsKey("createdon"))
                CreateDate = (DateTime) data.Attributes["createdon"];
        }

        /// <summary>
        /// Later checks win. The marketing-form id and name overwrite formid and name when both
        /// exist, and createdon overwrites publishedon, so an entity with both dates gets its
        /// creation date.
        /// </summary>
        public void InitializeForm(Entity data)
        {
            Type = "Form";
            Subtype = "Form";

            if (data.Attributes.ContainsKey("formid"))
                ExternalId = data.Attributes["formid"].ToString();

            if (data.Attributes.ContainsKey("description"))
                Description = data.Attributes["description"].ToString();

            if (data.Attributes.ContainsKey("name"))
                Name = data.Attributes["name"].ToString();

            if (data.Attributes.ContainsKey("publishedon"))
                CreateDate = (DateTime) data.Attributes["publishedon"];


            if (data.Attributes.ContainsKey("msdynmkt_marketingformid"))
                ExternalId = data.Attributes["msdynmkt_marketingformid"].ToString();

            if (data.Attributes.ContainsKey("msdynmkt_name"))
                Name = data.Attributes["msdynmkt_name"].ToString();


            if (data.Attributes.ContainsKey("modifiedon"))
                ModifyDate = (DateTime) data.Attributes["modifiedon"];

            if (data.Attributes.ContainsKey("createdon"))
                CreateDate = (DateTime) data.Attributes["createdon"];
        }

        private void BaseInitialize()
        {
            Schema = string.Empty;
            DatabaseName = null;
        }
    }


    /// <summary>
    /// Only the member that matches ObjectType is read: Entity for forms and views, EntityMetadata
    /// plus LanguageSetting for other types.
    /// </summary>
    public class DataverseObjectWrapper
    {
        public SharedObjectTypeEnum.ObjectType ObjectType { get; set; }

        public Entity Entity { get; set; }

        public EntityMetadata EntityMetadata { get; set; }

        public LanguageTypeEnum LanguageSetting { get; set; }
    }
}
