using System.Linq.Expressions;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.Repository.Services.Tools;
using Sieve.Models;
using DatabaseEntity = Brivitro.Repository.EntityFrameworkModel.Models.Databases;

namespace Brivitro.Repository.Services.SqlServer.Features.DatabasesShared.Services
{
    /// <summary>
    /// A database row of a listing together with the custom field definitions that its DTO shows.
    /// </summary>
    public class ObjectDatabaseWithCustomFieldsQuery
    {
        public DatabaseEntity Database { get; set; }
        public IEnumerable<CustomFields> CustomFields { get; set; }

        public static Expression<Func<DatabaseEntity, ObjectDatabaseWithCustomFieldsQuery>> GetObjectsProjection(IEnumerable<CustomFields> customFields)
            => database => new ObjectDatabaseWithCustomFieldsQuery { Database = database, CustomFields = customFields };
    }

    public static class ObjectDatabaseSearchExtensions
    {
        private const string SEARCH_FILTER_NAME = "Search";

        // The definitions of the dictionary entries that the predicate selects, each once.
        public static Task<List<CustomFields>> SearchForCustomFields(this Dictionary<string, List<CustomFields>> customFieldsDictionary,
            Func<KeyValuePair<string, List<CustomFields>>, bool> predicate)
            => Task.FromResult(customFieldsDictionary.Where(predicate).SelectMany(x => x.Value)
                .DistinctBy(x => x.CustomFieldId).ToList());

        /// <summary>
        /// The name search of a listing: the value of the model's "Search" filter term, matched
        /// against the name and title (databases have no schema, so includeSchema adds nothing).
        /// No search term gives null, which filters nothing.
        /// </summary>
        public static Expression<Func<DatabaseEntity, bool>> GetObjectNamesSearchExpression(this IQueryable<DatabaseEntity> source,
            SieveModel sieveModel, bool includeSchema)
        {
            string search = sieveModel?.GetFiltersParsed()?
                .FirstOrDefault(term => term.Names.Any(name => string.Equals(name, SEARCH_FILTER_NAME, StringComparison.OrdinalIgnoreCase)))?
                .Values?.FirstOrDefault();
            if (string.IsNullOrWhiteSpace(search))
            {
                return null;
            }

            string pattern = search.Trim().ToLower();
            return database => database.Name.ToLower().Contains(pattern) || database.Title.ToLower().Contains(pattern);
        }

        // Applies a database predicate to the rows' Database.
        public static IQueryable<ObjectDatabaseWithCustomFieldsQuery> SearchWhereExpression(this IQueryable<ObjectDatabaseWithCustomFieldsQuery> source,
            Expression<Func<DatabaseEntity, bool>> predicate)
        {
            if (predicate == null)
            {
                return source;
            }

            var row = Expression.Parameter(typeof(ObjectDatabaseWithCustomFieldsQuery), "row");
            var body = new ReplaceVisitor(predicate.Parameters[0], Expression.Property(row, nameof(ObjectDatabaseWithCustomFieldsQuery.Database)))
                .Visit(predicate.Body);
            return source.Where(Expression.Lambda<Func<ObjectDatabaseWithCustomFieldsQuery, bool>>(body, row));
        }
    }
}
