/*
 * Describes the Neo4j source type to shared code: fixed connection defaults, display and
 * classification values, feature flags and the object types users may filter on. Every member
 * returns a constant or a newly built collection, so the class holds no state and its members can
 * be called in any order.
 */
using Brivitro.Shared.DatabasesSupport.DatabaseTypes.Interfaces;
using Brivitro.Shared.Enums;
using System;
using System.Collections.Generic;

namespace Brivitro.Shared.DatabasesSupport.DatabaseTypes;

internal class Neo4jSupport : DatabaseSupportSharedBase, IDatabaseSupportShared
{
    public string DefaultConnectionPort => "7687";
    public string FriendlyDisplayName => "Neo4j";
    public SharedDatabaseTypeEnum.DatabaseType SupportedDatabaseType => SharedDatabaseTypeEnum.DatabaseType.Neo4j;
    public string TypeValue => "NEO4J";
    public SharedDatabaseClassEnum.DatabaseClass SupportedDatabaseClass => SharedDatabaseClassEnum.DatabaseClass.Database;
    /// <summary>
    /// The collection expression builds a new list on each read, so a caller that edits the
    /// returned list does not change what later reads return.
    /// </summary>
    public List<SharedImportFolderEnum.ImportFolder> ImportFolders => [SharedImportFolderEnum.ImportFolder.Databases];
    public string DocumentationLink => "https://brivitro.com/docs/neo4j?utm_source=App&utm_medium=App";
    public bool HasParentObjects => false;
    public bool CanShowObjectCounter => false;
    public bool HasEnabledProfiling => false;
    public bool SupportsDataQuality => false;
    public Parsers.Domain.SqlLanguage? SqlDialect => null;

    /// <summary>
    /// Overrides the base class value with false, which turns off import command creation for this
    /// type.
    /// </summary>
    public override bool CanCreateImportCommand => false;

    public FilterObjectTypeEnum.FilterObjectType[] GetFilterObjectTypes()
    {
        return [
            FilterObjectTypeEnum.FilterObjectType.GraphNodeEdge,
            FilterObjectTypeEnum.FilterObjectType.Procedure,
            FilterObjectTypeEnum.FilterObjectType.Function
            ];
    }

    public FilterObjectTypeEnum.FilterObjectType[] GetServerLevelFilterObjectTypes()
    {
        return [];
    }

    public FilterObjectTypeEnum.FilterObjectType[] GetFilterTypesNotSupportedForCount()
    {
        return [];
    }

    public string GetFilterRuleConcatenation(string schemaFieldName, string nameFieldName)
    {
        // Builds a SQL fragment that joins the two field expressions with a dot, inserting them
        // verbatim; "s.SCHEMA" and "s.NAME" give CONCAT(s.SCHEMA, '.', s.NAME).
        return $"CONCAT({schemaFieldName}, '.', {nameFieldName})";
    }

    public string GetQueryForDataLength(string tableAlias)
    {
        throw new NotImplementedException();
    }
}
