using System;
using System.Linq.Expressions;
using Brivitro.Repository.EntityFrameworkModel.Customization;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.Repository.EntityFrameworkModel.QueryMappings.Portal;

namespace Brivitro.Api.Configuration.Sieve.Common
{
    /// <summary>
    /// Sort keys of columns shared by the custom sorts: the name of the table (or view) that holds the column and the
    /// title of its database.
    /// </summary>
    public static class SieveColumnSelectors<T> where T : Columns
    {
        public static readonly Expression<Func<T, string>> ColumnParentNameSelector = column => column.Table.Name;
        public static readonly Expression<Func<T, string>> ColumnDatabaseNameSelector = column => column.Table.Database.Title;
    }

    /// <summary>
    /// Sort keys of the columns linked to glossary terms: the column's name, its table's name and its database's title.
    /// </summary>
    public static class SieveColumnsLinkedByTermsModelSelectors<T> where T : ColumnsLinkedByTermsModel
    {
        public static readonly Expression<Func<T, string>> ColumnsLinkedByTermsModelNameSelector = model => model.Column.Name;
        public static readonly Expression<Func<T, string>> ColumnsLinkedByTermsModelParentNameSelector = model => model.Column.Table.Name;
        public static readonly Expression<Func<T, string>> ColumnsLinkedByTermsModelDatabaseNameSelector = model => model.Column.Table.Database.Title;
    }

    /// <summary>
    /// The display name of a database object: "schema.name", or the name alone where there is no schema.
    /// </summary>
    public static class SieveBaseDatabaseObjectSelectors<T> where T : BaseDatabaseObject
    {
        public static readonly Expression<Func<T, string>> BaseDatabaseObjectDisplayNameSelector =
            databaseObject => (databaseObject.Schema != null && databaseObject.Schema != "" ? databaseObject.Schema + "." : "") + databaseObject.Name;
    }
}
