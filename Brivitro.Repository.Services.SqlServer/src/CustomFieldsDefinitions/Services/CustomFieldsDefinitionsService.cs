/*
 * Lists custom field definitions and the value choices for a single field, using
 * ObjectCustomFieldsService to load definitions. The overrides set it up for use across all
 * definitions: every field is visible, the classification condition holds, and fetching per-object
 * data is not supported. GetValues loads a field with its stored values and merges them with the
 * defined values. For colour fields it adds the palette colour keys instead.
 */
using Brivitro.Repository.EntityFrameworkModel.Context;
using Brivitro.Repository.EntityFrameworkModel.Customization;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.Repository.Services.Features.CustomFields.Interfaces;
using Brivitro.Repository.Services.SqlServer.Services;
using Brivitro.Shared.Enums;
using Brivitro.Shared.Providers;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Threading.Tasks;
using Brivitro.Application.Features.CustomFields.Extensions;
using Brivitro.Persistence.Features.CustomFields.Models;
using Microsoft.EntityFrameworkCore;

namespace Brivitro.Repository.Services.SqlServer.Features.CustomFieldsDefinitions.Services
{
    public class CustomFieldsDefinitionsService : ObjectCustomFieldsService, ICustomFieldsDefinitionsService
    {
        public CustomFieldsDefinitionsService(RepositoryDbContext repositoryContext) : base(repositoryContext)
        {
        }

        public Task<IEnumerable<CustomFieldDefinitionDTO>> GetDefinitions()
        {
            return GetCustomFieldsDefinitions();
        }

        public async Task<IEnumerable<CustomFieldDefinitionDTO>> GetDefinitionsByType(string type)
        {
            // A null or empty type skips the definition load entirely.
            if (String.IsNullOrEmpty(type))
            {
                return Enumerable.Empty<CustomFieldDefinitionDTO>();
            }
            var fields = await GetCustomFieldsDefinitions();
            // Filtering happens in memory after all definitions are loaded, and the comparison is
            // case-sensitive.
            return fields.Where(def => def.Type.Value == type);
        }

        public async Task<string[]> GetValues(int id, System.Threading.CancellationToken ct)
        {
            // Include loads the field's stored values in the same query, because
            // GetCustomFieldValues needs them for open definition types.
            var customField = await RepositoryContext.CustomFields
                .Include(cf => cf.CustomFieldsValues)
                .FirstOrDefaultAsync(c => c.CustomFieldId == id, ct);
            
            return GetCustomFieldValues(customField);
        }
        
        protected override Task<CustomFieldsData> GetCustomFieldsData(Int32 id, SharedObjectTypeEnum.ObjectType objectType)
        {
            // Any base-class path that needs per-object data throws here.
            throw new NotSupportedException();
        }

        protected override Expression<Func<CustomFields, bool>> GetVisibilityPredicate()
        {
            return _ => true;
        }

        protected override bool ClassificationCustomFieldsCondition()
        {
            return true;
        }

        private static string[] GetCustomFieldValues(CustomFields customField)
        {
            // A missing field yields an empty array rather than null.
            if (customField == null)
                return Enumerable.Empty<string>().ToArray();

            var type = CustomFieldTypeEnum.StringToType(customField.Type);
            // The HashSet removes duplicates between defined and stored values, but it compares
            // case-sensitively, so "Red" and "red" both stay.
            var result = new HashSet<string>(customField.Definition.GetCustomFieldValue(customField));

            if (CustomFieldTypeEnum.IsOpenDefinitionType(type))
            {
                // Open definition types also accept values that users entered, so trimmed,
                // non-empty stored values are added; for example, stored " A " and "" add just
                // "A".
                result.UnionWith(customField.CustomFieldsValues.Select(x => x.Value.Trim()).Where(x => !String.IsNullOrEmpty(x)));
            }
            else if (type == CustomFieldTypeEnum.CustomFieldType.Color)
            {
                result.UnionWith(ERDColorsEnum.GetAll(false).Select(color => color.Key));
            }

            // Sorting with the default string comparer gives a fixed output order, whatever order
            // the set holds its items in.
            return result.OrderBy(k => k).ToArray();
        }
    }
}
