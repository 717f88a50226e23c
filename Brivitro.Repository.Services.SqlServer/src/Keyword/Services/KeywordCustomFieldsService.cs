/*
 * Looks up the id of the custom field that holds tags, for columns, tables or reports. Each public
 * method asks the factory for the custom fields service of its object type, loads every field
 * definition of that type and hands them to one shared picker. The picker keeps only fields of the
 * open tags type. It first looks for a title of "tag", then "tags", and otherwise takes the first
 * remaining field. It returns -1 when there is no open tags field at all.
 */
using Brivitro.Repository.Services.Features.CustomFields.Interfaces;
using Brivitro.Repository.Services.Features.Keyword.Interfaces;
using Brivitro.Repository.Services.JoinDefinitions;
using Brivitro.Repository.Services.SqlServer.Services;
using Brivitro.Shared.Enums;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace Brivitro.Repository.Services.SqlServer.Features.Keyword.Services
{
    /// <summary>
    /// Finds the id of the custom field used as the tag field for columns, tables or reports.
    /// </summary>
    public class KeywordCustomFieldsService : IKeywordCustomFieldsService
    {
        private readonly IObjectCustomFieldsServiceFactory objectCustomFieldsServiceFactory;
        /// <summary>
        /// The order matters: a field titled "tag" is chosen before one titled "tags".
        /// </summary>
        private readonly string[] searchTagTitles = new[] { "tag", "tags" };

        public KeywordCustomFieldsService(IObjectCustomFieldsServiceFactory objectCustomFieldsServiceFactory)
        {
            this.objectCustomFieldsServiceFactory = objectCustomFieldsServiceFactory;
        }

        public async Task<int> GetColumnTagCustomFieldId(CancellationToken cancellationToken = default)
        {
            // Only the object type passed to the factory differs between the three public methods;
            // the picking rules are shared.
            IObjectCustomFields objectCustomFieldsService = objectCustomFieldsServiceFactory.GetInstance(SharedObjectTypeEnum.ObjectType.Column);
            var customFields = await objectCustomFieldsService.GetCustomFieldsDefinitions(join: null, cancellationToken: cancellationToken);

            return GetCustomFieldId(customFields);
        }

        public async Task<int> GetTablesTagCustomFieldId(CancellationToken cancellationToken = default)
        {
            IObjectCustomFields objectCustomFieldsService = objectCustomFieldsServiceFactory.GetInstance(SharedObjectTypeEnum.ObjectType.Table);
            var customFields = await objectCustomFieldsService.GetCustomFieldsDefinitions(join: null, cancellationToken: cancellationToken);

            return GetCustomFieldId(customFields);
        }

        public async Task<int> GetReportsTagCustomFieldId(CancellationToken cancellationToken = default)
        {
            IObjectCustomFields objectCustomFieldsService = objectCustomFieldsServiceFactory.GetInstance(SharedObjectTypeEnum.ObjectType.Report);
            var customFields = await objectCustomFieldsService.GetCustomFieldsDefinitions(join: null, cancellationToken: cancellationToken);

            return GetCustomFieldId(customFields);
        }

        private int GetCustomFieldId(IEnumerable<Persistence.Features.CustomFields.Models.CustomFieldDefinitionDTO> customFields)
        {
            // Fields of any other type are dropped here, so a text field titled "Tag" is never
            // returned. The filter is deferred, so it runs again for each title search and for the
            // fallback.
            var multivalues = customFields.Where(cf => cf.Type.Value == CustomFieldTypeEnum.TypeToString(CustomFieldTypeEnum.CustomFieldType.TagsOpen));
            foreach (var searchTitle in searchTagTitles)
            {
                // A field titled "Tags" matches "tags" after ToLower. If both "Tag" and "Tags"
                // exist, the first match on "tag" wins.
                var foundCustomField = multivalues.FirstOrDefault(cf => cf.Title.ToLower() == searchTitle);
                if (foundCustomField != null)
                {
                    return foundCustomField.Id;
                }
            }

            // Fallback when no title matches: the first open tags field in the order the service
            // returned them. For example, open tags fields "Labels" (id 7) and "Keywords" (id 9)
            // give 7. With no open tags field the result is -1, and callers receive that value
            // unchanged.
            return multivalues.FirstOrDefault()?.Id ?? -1;
        }
    }
}
