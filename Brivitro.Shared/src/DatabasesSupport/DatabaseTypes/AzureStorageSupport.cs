/*
 * Abstract base for storage account types. It fixes the no-port, no-dialect and feature-off
 * answers and the Storage and Azure import folders, and leaves the display name, type enum, type
 * code and documentation link to each subclass. It also turns off import command creation by
 * overriding DatabaseSupportSharedBase.
 */
using System.Collections.Generic;
using Brivitro.Shared.DatabasesSupport.DatabaseTypes.Interfaces;
using Brivitro.Shared.Enums;
using Parsers.Domain;

namespace Brivitro.Shared.DatabasesSupport.DatabaseTypes;

internal abstract class AzureStorageSupport : DatabaseSupportSharedBase, IDatabaseSupportShared
{
    #region Required properties & methods

    public string DefaultConnectionPort => "";
    public abstract string FriendlyDisplayName { get; }
    public abstract SharedDatabaseTypeEnum.DatabaseType SupportedDatabaseType { get; }

    public SharedDatabaseClassEnum.DatabaseClass SupportedDatabaseClass =>
        SharedDatabaseClassEnum.DatabaseClass.Database;

    /// <summary>
    /// Not virtual, so subclasses cannot override it and are all listed under the same two folders;
    /// each read returns a new list.
    /// </summary>
    public List<SharedImportFolderEnum.ImportFolder> ImportFolders =>
        new()
        {
            SharedImportFolderEnum.ImportFolder.Storage,
            SharedImportFolderEnum.ImportFolder.Azure
        };

    public abstract string TypeValue { get; }

    public bool HasParentObjects => false;
    public bool CanShowObjectCounter => false;
    public bool HasEnabledProfiling => false;
    public bool SupportsDataQuality => false;

    public SqlLanguage? SqlDialect => null;

    #endregion

    #region FilterObjectTypes

    public Shared.Enums.FilterObjectTypeEnum.FilterObjectType[] GetFilterTypesNotSupportedForCount()
    {
        return [];
    }

    #endregion

    #region Import

    /// <summary>
    /// Overrides DatabaseSupportSharedBase so that no import command is created for storage types.
    /// </summary>
    public override bool CanCreateImportCommand => false;

    #endregion

    public abstract string DocumentationLink { get; }
}
