/*
 * Supplies Sieve custom sort methods. Each public method takes a query, a useThenBy flag and a
 * desc flag, and returns the same query with one more ordering applied; the method name is the
 * sort term it serves. Most methods hand a field selector and an empty-value rank to DefaultSort,
 * which in ascending order puts rows with empty values after filled ones. A few order directly by
 * a plain or shared selector expression and add no rank. Everything is built as expressions, so
 * the ordering is carried out by the query provider rather than in memory.
 */
namespace Brivitro.Api.Configuration.Sieve.CustomSorts
{
    using System.Linq;

    using Brivitro.Api.Configuration.Sieve.Common;
    using Brivitro.Repository.EntityFrameworkModel.Customization;
    using Brivitro.Repository.EntityFrameworkModel.Customization.Interfaces;
    using Brivitro.Repository.EntityFrameworkModel.Models;
    using Brivitro.Repository.EntityFrameworkModel.QueryMappings;
    using Brivitro.Repository.EntityFrameworkModel.QueryMappings.LinkedAssetsQueryMappings;
    using Brivitro.Repository.EntityFrameworkModel.QueryMappings.Portal;

    using global::Sieve.Services;

    /// <summary>
    /// Many names repeat across entity types (DisplayName, Name, Description, DescriptionSource).
    /// The element type of the query decides which overload matches. The generic overloads cover
    /// any type that meets their constraint, and the concrete ones give a particular entity its own
    /// field or rule.
    /// </summary>
    public class SieveCustomSortMethods : SieveCustomSortFieldMethods, ISieveCustomSortMethods
    {
        /// <summary>
        /// Sorts databases by Title. In ascending order a null or empty Title gets rank 1 and
        /// follows the titled rows, so titles "B", "", "A" come out as "A", "B", "".
        /// </summary>
        public IQueryable<Databases> DisplayName(IQueryable<Databases> source, bool useThenBy, bool desc)
        {
            return DefaultSort(source, database => database.Title, database => string.IsNullOrEmpty(database.Title) ? 1 : 0, useThenBy, desc);
        }

        public IQueryable<Databases> Host(IQueryable<Databases> source, bool useThenBy, bool desc)
        {
            return DefaultSort(source, database => database.Host, database => string.IsNullOrEmpty(database.Host) ? 1 : 0, useThenBy, desc);
        }

        /// <summary>
        /// Port is nullable, so the rank tests HasValue rather than string emptiness. Ascending,
        /// ports 5432, none, 1433 come out as 1433, 5432, then the row with no port.
        /// </summary>
        public IQueryable<Databases> Port(IQueryable<Databases> source, bool useThenBy, bool desc)
        {
            return DefaultSort(source, database => database.Port, database => database.Port.HasValue ? 0 : 1, useThenBy, desc);
        }

        public IQueryable<Databases> DBMSVersion(IQueryable<Databases> source, bool useThenBy, bool desc)
        {
            return DefaultSort(source, database => database.DbmsVersion, database => string.IsNullOrEmpty(database.DbmsVersion) ? 1 : 0, useThenBy, desc);
        }

        /// <summary>
        /// Orders by Title directly instead of through DefaultSort, so no empty-value rank is
        /// added. Terms without a title fall wherever the provider's ordering of null or empty
        /// strings puts them, in both directions.
        /// </summary>
        public IQueryable<GlossaryTerms> DisplayName(IQueryable<GlossaryTerms> source, bool useThenBy, bool desc)
        {
            // When useThenBy is true the source must already be an ordered query. The cast lets
            // ThenBy keep the caller's earlier sort keys, and a source that is not
            // IOrderedQueryable makes the cast throw.
            return desc
                ? useThenBy ? ((IOrderedQueryable<GlossaryTerms>)source).ThenByDescending(glossaryTerm => glossaryTerm.Title) : source.OrderByDescending(glossaryTerm => glossaryTerm.Title)
                : useThenBy ? ((IOrderedQueryable<GlossaryTerms>)source).ThenBy(glossaryTerm => glossaryTerm.Title) : source.OrderBy(glossaryTerm => glossaryTerm.Title);
        }

        public IQueryable<Columns> DataTypeDisplay(IQueryable<Columns> source, bool useThenBy, bool desc)
        {
            return DefaultSort(source, fieldSelector => fieldSelector.Datatype, emptyValueSelector => string.IsNullOrEmpty(emptyValueSelector.Datatype) ? 1 : 0, useThenBy, desc);
        }

        public IQueryable<Columns> DescriptionSource(IQueryable<Columns> source, bool useThenBy, bool desc)
        {
            return DefaultSort(source, fieldSelector => fieldSelector.DescriptionSource, emptyValueSelector => string.IsNullOrEmpty(emptyValueSelector.DescriptionSource) ? 1 : 0, useThenBy, desc);
        }

        /// <summary>
        /// Sorts by the parent-name expression held in SieveColumnSelectors. As with every
        /// selector-based sort here, no empty-value rank is applied.
        /// </summary>
        public IQueryable<Columns> ParentName(IQueryable<Columns> source, bool useThenBy, bool desc)
        {
            return desc
                ? useThenBy ? ((IOrderedQueryable<Columns>)source).ThenByDescending(SieveColumnSelectors<Columns>.ColumnParentNameSelector) : source.OrderByDescending(SieveColumnSelectors<Columns>.ColumnParentNameSelector)
                : useThenBy ? ((IOrderedQueryable<Columns>)source).ThenBy(SieveColumnSelectors<Columns>.ColumnParentNameSelector) : source.OrderBy(SieveColumnSelectors<Columns>.ColumnParentNameSelector);
        }

        /// <summary>
        /// Same four-way choice as ParentName, using the database-name expression from
        /// SieveColumnSelectors.
        /// </summary>
        public IQueryable<Columns> DatabaseName(IQueryable<Columns> source, bool useThenBy, bool desc)
        {
            return desc
                ? useThenBy ? ((IOrderedQueryable<Columns>)source).ThenByDescending(SieveColumnSelectors<Columns>.ColumnDatabaseNameSelector) : source.OrderByDescending(SieveColumnSelectors<Columns>.ColumnDatabaseNameSelector)
                : useThenBy ? ((IOrderedQueryable<Columns>)source).ThenBy(SieveColumnSelectors<Columns>.ColumnDatabaseNameSelector) : source.OrderBy(SieveColumnSelectors<Columns>.ColumnDatabaseNameSelector);
        }

        public IQueryable<Triggers> DisplayName(IQueryable<Triggers> source, bool useThenBy, bool desc)
        {
            return DefaultSort(source, trigger => trigger.Name, trigger => string.IsNullOrEmpty(trigger.Name) ? 1 : 0, useThenBy, desc);
        }
        
        /// <summary>
        /// Serves the DescriptionPlain term for triggers, but both the rank and the sort key read
        /// the Description field.
        /// </summary>
        public IQueryable<Triggers> DescriptionPlain(IQueryable<Triggers> source, bool useThenBy, bool desc)
        {
            return DefaultSort(source, fieldSelector => fieldSelector.Description, emptyValueSelector => string.IsNullOrEmpty(emptyValueSelector.Description) ? 1 : 0, useThenBy, desc);
        }

        public IQueryable<Parameters> Datatype(IQueryable<Parameters> source, bool useThenBy, bool desc)
        {
            return DefaultSort(source, parameter => parameter.Datatype, parameter => string.IsNullOrEmpty(parameter.Datatype) ? 1 : 0, useThenBy, desc);
        }

        public IQueryable<Parameters> DescriptionSource(IQueryable<Parameters> source, bool useThenBy, bool desc)
        {
            return DefaultSort(source, fieldSelector => fieldSelector.DescriptionSource, emptyValueSelector => string.IsNullOrEmpty(emptyValueSelector.DescriptionSource) ? 1 : 0, useThenBy, desc);
        }

        /// <summary>
        /// The term is ColumnName, while the field read on ClassifiedData is Name. All four
        /// ClassifiedData sorts follow DefaultSort's empty-last rule in ascending order.
        /// </summary>
        public IQueryable<ClassifiedData> ColumnName(IQueryable<ClassifiedData> source, bool useThenBy, bool desc)
        {
            return DefaultSort(source, fieldSelector => fieldSelector.Name, emptyValueSelector => string.IsNullOrEmpty(emptyValueSelector.Name) ? 1 : 0, useThenBy, desc);
        }

        public IQueryable<ClassifiedData> TableName(IQueryable<ClassifiedData> source, bool useThenBy, bool desc)
        {
            return DefaultSort(source, fieldSelector => fieldSelector.TableName, emptyValueSelector => string.IsNullOrEmpty(emptyValueSelector.TableName) ? 1 : 0, useThenBy, desc);
        }
        
        public IQueryable<ClassifiedData> DatabaseTitle(IQueryable<ClassifiedData> source, bool useThenBy, bool desc)
        {
            return DefaultSort(source, fieldSelector => fieldSelector.DatabaseTitle, emptyValueSelector => string.IsNullOrEmpty(emptyValueSelector.DatabaseTitle) ? 1 : 0, useThenBy, desc);
        }

        public IQueryable<ClassifiedData> ColumnDescription(IQueryable<ClassifiedData> source, bool useThenBy, bool desc)
        {
            return DefaultSort(source, fieldSelector => fieldSelector.Description, emptyValueSelector => string.IsNullOrEmpty(emptyValueSelector.Description) ? 1 : 0, useThenBy, desc);
        }

        /// <summary>
        /// The rank compares CreationDate with the default DateTime value. It only matters in
        /// ascending order, because DefaultSort ignores the rank when desc is true.
        /// </summary>
        public IQueryable<ChangesHistory> CreationDate(IQueryable<ChangesHistory> source, bool useThenBy, bool desc)
        {
            return DefaultSort(source, changeHistory => changeHistory.CreationDate, changeHistory => changeHistory.CreationDate != default ? 1 : 0, useThenBy, desc);
        }
        public IQueryable<Roles> Description(IQueryable<Roles> source, bool useThenBy, bool desc)
        {
            return DefaultSort(source, role => role.Description, role => string.IsNullOrEmpty(role.Description) ? 1 : 0, useThenBy, desc);
        }

        /// <summary>
        /// The three license sorts (Name, Login, Email) each rank null or empty strings after
        /// filled ones when ascending.
        /// </summary>
        public IQueryable<Licenses> Name(IQueryable<Licenses> source, bool useThenBy, bool desc)
        {
            return DefaultSort(source, license => license.Name, license => string.IsNullOrEmpty(license.Name) ? 1 : 0, useThenBy, desc);
        }

        public IQueryable<Licenses> Login(IQueryable<Licenses> source, bool useThenBy, bool desc)
        {
            return DefaultSort(source, license => license.Login, license => string.IsNullOrEmpty(license.Login) ? 1 : 0, useThenBy, desc);
        }

        public IQueryable<Licenses> Email(IQueryable<Licenses> source, bool useThenBy, bool desc)
        {
            return DefaultSort(source, license => license.Email, license => string.IsNullOrEmpty(license.Email) ? 1 : 0, useThenBy, desc);
        }

        /// <summary>
        /// Uses the name expression from SieveColumnsLinkedByTermsModelSelectors rather than a
        /// field on the model, with no empty-value rank.
        /// </summary>
        public IQueryable<ColumnsLinkedByTermsModel> Name(IQueryable<ColumnsLinkedByTermsModel> source, bool useThenBy, bool desc)
        {
            return desc
                ? useThenBy ? ((IOrderedQueryable<ColumnsLinkedByTermsModel>)source).ThenByDescending(SieveColumnsLinkedByTermsModelSelectors<ColumnsLinkedByTermsModel>.ColumnsLinkedByTermsModelNameSelector) : source.OrderByDescending(SieveColumnsLinkedByTermsModelSelectors<ColumnsLinkedByTermsModel>.ColumnsLinkedByTermsModelNameSelector)
                : useThenBy ? ((IOrderedQueryable<ColumnsLinkedByTermsModel>)source).ThenBy(SieveColumnsLinkedByTermsModelSelectors<ColumnsLinkedByTermsModel>.ColumnsLinkedByTermsModelNameSelector) : source.OrderBy(SieveColumnsLinkedByTermsModelSelectors<ColumnsLinkedByTermsModel>.ColumnsLinkedByTermsModelNameSelector);
        }

        public IQueryable<ColumnsLinkedByTermsModel> ParentName(IQueryable<ColumnsLinkedByTermsModel> source, bool useThenBy, bool desc)
        {
            return desc
                ? useThenBy ? ((IOrderedQueryable<ColumnsLinkedByTermsModel>)source).ThenByDescending(SieveColumnsLinkedByTermsModelSelectors<ColumnsLinkedByTermsModel>.ColumnsLinkedByTermsModelParentNameSelector) : source.OrderByDescending(SieveColumnsLinkedByTermsModelSelectors<ColumnsLinkedByTermsModel>.ColumnsLinkedByTermsModelParentNameSelector)
                : useThenBy ? ((IOrderedQueryable<ColumnsLinkedByTermsModel>)source).ThenBy(SieveColumnsLinkedByTermsModelSelectors<ColumnsLinkedByTermsModel>.ColumnsLinkedByTermsModelParentNameSelector) : source.OrderBy(SieveColumnsLinkedByTermsModelSelectors<ColumnsLinkedByTermsModel>.ColumnsLinkedByTermsModelParentNameSelector);
        }


        /// <summary>
        /// Same pattern as Name and ParentName for this model, with the database-name expression.
        /// </summary>
        public IQueryable<ColumnsLinkedByTermsModel> DatabaseName(IQueryable<ColumnsLinkedByTermsModel> source, bool useThenBy, bool desc)
        {
            return desc
                ? useThenBy ? ((IOrderedQueryable<ColumnsLinkedByTermsModel>)source).ThenByDescending(SieveColumnsLinkedByTermsModelSelectors<ColumnsLinkedByTermsModel>.ColumnsLinkedByTermsModelDatabaseNameSelector) : source.OrderByDescending(SieveColumnsLinkedByTermsModelSelectors<ColumnsLinkedByTermsModel>.ColumnsLinkedByTermsModelDatabaseNameSelector)
                : useThenBy ? ((IOrderedQueryable<ColumnsLinkedByTermsModel>)source).ThenBy(SieveColumnsLinkedByTermsModelSelectors<ColumnsLinkedByTermsModel>.ColumnsLinkedByTermsModelDatabaseNameSelector) : source.OrderBy(SieveColumnsLinkedByTermsModelSelectors<ColumnsLinkedByTermsModel>.ColumnsLinkedByTermsModelDatabaseNameSelector);
        }

        /// <summary>
        /// Reads through the Term navigation, so both the rank and the sort key use Term.Title of
        /// the related term.
        /// </summary>
        public IQueryable<ColumnsLinkedByTermsModel> TermName(IQueryable<ColumnsLinkedByTermsModel> source, bool useThenBy, bool desc)
        {
            return DefaultSort(source, fieldSelector => fieldSelector.Term.Title, emptyValueSelector => string.IsNullOrEmpty(emptyValueSelector.Term.Title) ? 1 : 0, useThenBy, desc);
        }

        public IQueryable<BaseAssetQueryModel> Name(IQueryable<BaseAssetQueryModel> source, bool useThenBy, bool desc)
        {
            // Builds a composite key of the form Name + " (" + Title + ")". A row with Name
            // "Sales" and Title "Q1" sorts as "Sales (Q1)", so rows with equal names are then
            // ordered by title. No empty-value rank is used here.
            System.Linq.Expressions.Expression<System.Func<BaseAssetQueryModel, string>> nameSelector = baseAsset => baseAsset.Name + " (" + baseAsset.Title + ")";

            return desc
                ? useThenBy ? ((IOrderedQueryable<BaseAssetQueryModel>)source).ThenByDescending(nameSelector) : source.OrderByDescending(nameSelector)
                : useThenBy ? ((IOrderedQueryable<BaseAssetQueryModel>)source).ThenBy(nameSelector) : source.OrderBy(nameSelector);
        }

        public IQueryable<BaseAssetQueryModel> Description(IQueryable<BaseAssetQueryModel> source, bool useThenBy, bool desc)
        {
            return DefaultSort(source, fieldSelector => fieldSelector.Description, emptyValueSelector => string.IsNullOrEmpty(emptyValueSelector.Description) ? 1 : 0, useThenBy, desc);
        }

        /// <summary>
        /// Fallback DisplayName for any BaseDatabaseObject type, using the shared display-name
        /// expression. Rows are not split by emptiness.
        /// </summary>
        public IQueryable<T> DisplayName<T>(IQueryable<T> source, bool useThenBy, bool desc) where T : BaseDatabaseObject
        {
            return desc
                ? useThenBy ? ((IOrderedQueryable<T>)source).ThenByDescending(SieveBaseDatabaseObjectSelectors<T>.BaseDatabaseObjectDisplayNameSelector) : source.OrderByDescending(SieveBaseDatabaseObjectSelectors<T>.BaseDatabaseObjectDisplayNameSelector)
                : useThenBy ? ((IOrderedQueryable<T>)source).ThenBy(SieveBaseDatabaseObjectSelectors<T>.BaseDatabaseObjectDisplayNameSelector) : source.OrderBy(SieveBaseDatabaseObjectSelectors<T>.BaseDatabaseObjectDisplayNameSelector);
        }

        /// <summary>
        /// Any BaseDatabaseObject can be sorted by Schema. Ascending puts rows with no schema last.
        /// </summary>
        public IQueryable<T> Schema<T>(IQueryable<T> source, bool useThenBy, bool desc) where T : BaseDatabaseObject
        {
            return DefaultSort(source, fieldSelector => fieldSelector.Schema, emptyValueSelector => string.IsNullOrEmpty(emptyValueSelector.Schema) ? 1 : 0, useThenBy, desc);
        }

        /// <summary>
        /// Covers every type that implements ITitle, with the same empty-last ascending rule.
        /// </summary>
        public IQueryable<T> Title<T>(IQueryable<T> source, bool useThenBy, bool desc) where T : ITitle
        {
            return DefaultSort(source, fieldSelector => fieldSelector.Title, emptyValueSelector => string.IsNullOrEmpty(emptyValueSelector.Title) ? 1 : 0, useThenBy, desc);
        }

        /// <summary>
        /// Covers every type that implements IName, such as a query of objects with names "x",
        /// null, "a", which ascending returns as "a", "x", null.
        /// </summary>
        public IQueryable<T> Name<T>(IQueryable<T> source, bool useThenBy, bool desc) where T : IName
        {
            return DefaultSort(source, fieldSelector => fieldSelector.Name, emptyValueSelector => string.IsNullOrEmpty(emptyValueSelector.Name) ? 1 : 0, useThenBy, desc);
        }

        /// <summary>
        /// Sorts IDescription types by DescriptionPlain, so the plain-text field decides the order.
        /// </summary>
        public IQueryable<T> DescriptionPlain<T>(IQueryable<T> source, bool useThenBy, bool desc) where T : IDescription
        {
            return DefaultSort(source, fieldSelector => fieldSelector.DescriptionPlain, emptyValueSelector => string.IsNullOrEmpty(emptyValueSelector.DescriptionPlain) ? 1 : 0, useThenBy, desc);
        }

        /// <summary>
        /// Generic counterpart for IBaseDescription types, sorting on Description.
        /// </summary>
        public IQueryable<T> Description<T>(IQueryable<T> source, bool useThenBy, bool desc) where T : IBaseDescription
        {
            return DefaultSort(source, fieldSelector => fieldSelector.Description, emptyValueSelector => string.IsNullOrEmpty(emptyValueSelector.Description) ? 1 : 0, useThenBy, desc);
        }

        /// <summary>
        /// Restricted to BaseDatabaseObject because that is the constraint the DescriptionSource
        /// field is reached through.
        /// </summary>
        public IQueryable<T> DescriptionSource<T>(IQueryable<T> source, bool useThenBy, bool desc) where T : BaseDatabaseObject
        {
            return DefaultSort(source, fieldSelector => fieldSelector.DescriptionSource, emptyValueSelector => string.IsNullOrEmpty(emptyValueSelector.DescriptionSource) ? 1 : 0, useThenBy, desc);
        }

        /// <summary>
        /// Shared helper. fieldSelector is the sort key of any type T2, and emptyValueSelector
        /// returns 0 for a filled value and 1 for an empty one. The rank is used only when sorting
        /// ascending.
        /// </summary>
        private static IQueryable<T> DefaultSort<T, T2>(IQueryable<T> source, System.Linq.Expressions.Expression<System.Func<T, T2>> fieldSelector, System.Linq.Expressions.Expression<System.Func<T, int>> emptyValueSelector, bool useThenBy, bool desc)
        {
            // Descending orders by the field alone, so empty values are not forced to either end.
            // Ascending orders first by rank and then by field: values "b", null, "a" get ranks 0,
            // 1, 0 and come out as "a", "b", null. With useThenBy, both keys are appended after
            // the caller's existing keys instead of starting a new order.
            return desc
                ? useThenBy ? ((IOrderedQueryable<T>)source).ThenByDescending(fieldSelector) : source.OrderByDescending(fieldSelector)
                : useThenBy ? ((IOrderedQueryable<T>)source).ThenBy(emptyValueSelector).ThenBy(fieldSelector) : source.OrderBy(emptyValueSelector).ThenBy(fieldSelector);
        }
    }
}
