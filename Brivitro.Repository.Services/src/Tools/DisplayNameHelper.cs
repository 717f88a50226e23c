/*
 * Builds display strings for objects, columns, folders and feedback links. GetDisplayName is the
 * core: an optional schema prefix, then the name, then the title, and most other methods compose
 * it. The two feedback methods look up the object type among the feedback-supported types. From
 * that type they pick a schema-qualified, column, name-only or title-only form. Glossary entries
 * and terms fall back to the title, and anything else falls back to the name.
 */
using Brivitro.Application.Common.ObjectTypesSupport;
using Brivitro.Application.Common.Tools;
using Brivitro.Repository.Services.Features.Menus.DTO;
using static Brivitro.Shared.Enums.SharedObjectTypeEnum;
using System;
using System.Linq;

namespace Brivitro.Repository.Services.Tools;

public static class DisplayNameHelper
{
    public static string GetDisplayName(string schema, string name, string title = null, bool showSchema = true)
    {
        string displayName = string.Empty;
        // The schema is dropped when it is empty or when showSchema is false.
        if (!string.IsNullOrEmpty(schema) && showSchema)
        {
            displayName += schema + ".";
        }
        displayName += name;

        if (!string.IsNullOrEmpty(title))
        {
            // ("dbo","Orders","Sales") gives dbo.Orders (Sales); with an empty schema and name,
            // the title follows a space, so the result is " Sales".
            displayName += string.IsNullOrEmpty(name) ? " " + title : " (" + title + ")";
        }

        return displayName;
    }
    public static string GetContainerFolderDisplayName(ContainerFolderData folderData)
    {

        // A missing folder or object type gives null, and an explicit list name takes precedence
        // over the type's menu label.
        if (string.IsNullOrEmpty(folderData?.ObjectType))
            return null;
        if (!string.IsNullOrEmpty(folderData.ListName))
            return folderData.ListName;

        // TypeString is compared case-sensitively, and an unknown type throws ArgumentException
        // instead of returning null.
        var objectTypeSupport = ObjectTypeHandler.GetAll().FirstOrDefault(x => x.TypeString?.Equals(folderData.ObjectType) ?? false);
        if (objectTypeSupport == null)
            throw new ArgumentException($"Invalid object type ({folderData}).");

        return objectTypeSupport.MenuString;
    }
    public static string MapToUpperCase(string data)
    {
        if (string.IsNullOrEmpty(data))
            return null;
        // Only the first character is upper-cased, so orders becomes Orders; a one-character
        // string is returned as is, and empty input gives null.
        if (data.Length > 1)
            return data.Substring(0, 1).ToUpper() + data.Substring(1, data.Length - 1);
        else
            return data;
    }

    /// <summary>
    /// Uses the same schema-prefix rule as GetDisplayName but never appends a title.
    /// </summary>
    public static string GetDisplayNameWithoutTitle(string schema, string name, bool showSchema)
    {
        string displayName = string.Empty;
        if (!string.IsNullOrEmpty(schema) && showSchema)
        {
            displayName += schema + ".";
        }

        displayName += name;

        return displayName;
    }

    public static string GetDisplayNameWithDatabase(string schema, string name, string title, string database, bool showSchema)
    {
        // The database is prefixed without any emptiness check, so db with dbo.Orders gives
        // db.dbo.Orders, and an empty database leaves a leading dot.
        return database + "." + GetDisplayName(schema, name, title, showSchema);
    }

    public static string GetColumnDisplayName(string name, string title = null)
    {
        // Columns never show a schema: name price with title Price gives price (Price).
        return GetDisplayName(string.Empty, name, title, false);
    }

    public static string GetColumnNotificationDisplayName(string name, string title,
       string tableName, string tableTitle, string tableSchema, bool showSchema)
    {
        // The table's full display name plus .column becomes the name, then the column title is
        // added: dbo.Orders (Sales).id (Key).
        return GetColumnDisplayName(GetDisplayName(tableSchema, tableName, tableTitle, showSchema) + "." + name, title);
    }

    public static string GetFeedbackLinkObjectTypeDisplayName(Repository.EntityFrameworkModel.Customization.Interfaces.ILinkObjectBase linkObject, bool showSchema)
    {
        // When no supported type matches, objectTypeSuport stays null, so only the glossary switch
        // or the final name fallback can apply.
        var objectTypeSuport = ObjectTypeHandler.GetAllFeedbackSupportedObjectTypes().FirstOrDefault(x => x.FeedbackStringObjectType.Equals(linkObject.ObjectType)) as Shared.ObjectTypesSupport.IObjectTypeSupportShared;

        if (linkObject.ObjectType == null)
            return linkObject.Name;
        // The checks run in order and the first match wins; table-, report- and procedure-like
        // types get the schema.name (title) form.
        if (IsTableLikeObject(objectTypeSuport?.ObjectType) ||
            IsReportLikeObject(objectTypeSuport?.ObjectType) ||
            IsProcedureLikeObject(objectTypeSuport?.ObjectType))
            return GetDisplayName(linkObject.Schema, linkObject.Name, linkObject.Title, showSchema);
        if (objectTypeSuport?.ObjectType == ObjectType.Column)
            return GetColumnDisplayName(linkObject.Name, linkObject.Title);
        if (objectTypeSuport?.ObjectType == ObjectType.SqlQuery)
            return linkObject.Name;
        if (objectTypeSuport?.ObjectType == ObjectType.Table ||
            objectTypeSuport?.ObjectType == ObjectType.Parameter)
        {
            return linkObject.Title;
        }

        // This is reached only when no type branch above matched.
        switch (linkObject.ObjectType)
        {
            case "GLOSSARY_ENTRY":
            case "TERM":
                return linkObject.Title;
        }

        return linkObject.Name;
    }
    public static string GetFeedbackLinkObjectDisplayName(string objectClass, string? schema = null, string? name = null, string? title = null, bool? showSchema = null, bool? showSchemaOverride = null, bool contextShowSchema = true)
    {
        // Follows the same rules as the link-object overload but takes loose values; schema
        // visibility comes from ShowSchemaService, which combines the explicit, override and
        // context flags.
        var objectTypeSupport = ObjectTypeHandler.GetAllFeedbackSupportedObjectTypes().FirstOrDefault(x => x.FeedbackStringObjectType.Equals(objectClass)) as Shared.ObjectTypesSupport.IObjectTypeSupportShared;

        // A null class returns the name exactly as given.
        if (objectClass == null)
            return name;
        if (IsTableLikeObject(objectTypeSupport?.ObjectType) ||
            IsReportLikeObject(objectTypeSupport?.ObjectType) ||
            IsProcedureLikeObject(objectTypeSupport?.ObjectType))
            return GetDisplayName(schema, name, title, ShowSchemaService.GetContextShowSchema(showSchema, showSchemaOverride, contextShowSchema));
        if (objectTypeSupport?.ObjectType == ObjectType.Column)
            return GetColumnDisplayName(name, title);
        if (objectTypeSupport?.ObjectType == ObjectType.SqlQuery)
            return name;
        if (objectTypeSupport?.ObjectType == ObjectType.Table ||
            objectTypeSupport?.ObjectType == ObjectType.Parameter)
        {
            return title;
        }

        switch (objectClass)
        {
            case "GLOSSARY_ENTRY":
            case "TERM":
                return title;
        }

        return name;
    }
}
