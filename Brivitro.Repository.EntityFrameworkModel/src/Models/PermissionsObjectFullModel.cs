/*
 * Adds two constructors to PermissionObject and no new data; the subclasses ending in FullV build
 * on it.
 */
using System;
using System.Collections.Generic;
using Brivitro.Repository.EntityFrameworkModel.Interfaces;

namespace Brivitro.Repository.EntityFrameworkModel.Models
{
    /// <summary>
    /// A permission row; built from another permission set for the given object id (the global permissions
    /// row joined to object rows).
    /// </summary>
    public class PermissionsObjectFullModel : PermissionObject
    {
        /// <summary>
        /// Leaves every flag null, the ids 0 and Actions null.
        /// </summary>
        public PermissionsObjectFullModel()
        {
        }

        /// <summary>
        /// ObjectId comes from the argument, not from permissions, and Actions is not copied, so it
        /// stays null. Example: a source with UserId 7 and DocumentationView 1, passed with
        /// objectId 42, yields UserId 7, ObjectId 42, DocumentationView 1. A null permissions
        /// throws NullReferenceException at the first read.
        /// </summary>
        public PermissionsObjectFullModel(int objectId, IPermissionsFull permissions)
        {
            ObjectId = objectId;
            UserId = permissions.UserId;
            DocumentationView = permissions.DocumentationView;
            DocumentationEdit = permissions.DocumentationEdit;
            CommunityView = permissions.CommunityView;
            CommunityEdit = permissions.CommunityEdit;
            Admin = permissions.Admin;
            WebAccess = permissions.WebAccess;
            SourceConnectionView = permissions.SourceConnectionView;
            ProfilingViewDistribution = permissions.ProfilingViewDistribution;
            ProfilingViewData = permissions.ProfilingViewData;
            ScriptsView = permissions.ScriptsView;
            SchemaChangesView = permissions.SchemaChangesView;
            AiDescriptionGenerate = permissions.AiDescriptionGenerate;
            HistoryView = permissions.HistoryView;
            Badge = permissions.Badge;
            ManageExternalQueries = permissions.ManageExternalQueries;
        }
    }
}
