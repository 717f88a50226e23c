/*
 * Full permission set for one user, with each flag stored as a nullable integer and four
 * convenience checks built on those flags.
 */
using System;
using System.Collections.Generic;

namespace Brivitro.Repository.EntityFrameworkModel.Interfaces
{
    public interface IPermissionsFull
    {
        /// <summary>
        /// Default interface members reached through an IPermissionsFull reference; null or any
        /// value other than 1 yields false, so DocumentationView = 2 gives HasDocumentationView
        /// false.
        /// </summary>
        bool HasDocumentationView => DocumentationView == 1;
        bool HasDocumentationEdit => DocumentationEdit == 1;
        bool HasScriptsView => ScriptsView == 1;
        bool IsAdmin => Admin == 1;
        int? DocumentationView { get; set; }
        int? DocumentationEdit { get; set; }
        int? CommunityView { get; set; }
        int? CommunityEdit { get; set; }
        int? Admin { get; set; }
        int? WebAccess { get; set; }
        int? SourceConnectionView { get; set; }
        int? ProfilingViewDistribution { get; set; }
        int? ProfilingViewData { get; set; }
        int? ScriptsView { get; set; }
        int? SchemaChangesView { get; set; }
        int? AiDescriptionGenerate { get; set; }
        int? HistoryView { get; set; }
        int? Badge { get; set; }
        int? ManageExternalQueries { get; set; }
        int UserId { get; set; }
    }
}
