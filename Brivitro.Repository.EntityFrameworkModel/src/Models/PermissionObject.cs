/*
 * Every flag is a nullable int, so a flag can be missing as well as set, and Actions is a string
 * kept beside them. Implementing IPermissionsFull lets one row be passed where that interface is
 * expected, which the PermissionsObjectFullModel copy constructor relies on.
 */
using System;
using System.Collections.Generic;
using Brivitro.Repository.EntityFrameworkModel.Interfaces;

namespace Brivitro.Repository.EntityFrameworkModel.Models
{
    /// <summary>One user's permission flags on one object (or on the repository).</summary>
    public class PermissionObject : IPermissionsFull
    {
        public int ObjectId { get; set; }
        public int? DocumentationView { get; set; }
        public int UserId { get; set; }
        public int? WebAccess { get; set; }
        public int? DocumentationEdit { get; set; }
        public int? CommunityView { get; set; }
        public int? CommunityEdit { get; set; }
        public int? SourceConnectionView { get; set; }
        public int? ProfilingViewDistribution { get; set; }
        public int? ProfilingViewData { get; set; }
        public int? ScriptsView { get; set; }
        public int? SchemaChangesView { get; set; }
        public int? AiDescriptionGenerate { get; set; }
        public int? Admin { get; set; }
        public int? HistoryView { get; set; }
        public int? Badge { get; set; }
        public int? ManageExternalQueries { get; set; }
        /// <summary>
        /// The PermissionsObjectFullModel copy constructor does not copy Actions, so a row built
        /// that way has Actions null.
        /// </summary>
        public string Actions { get; set; }
    }
}
