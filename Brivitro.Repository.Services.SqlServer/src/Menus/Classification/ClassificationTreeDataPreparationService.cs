/*
 * Turns classifications and their custom field values into a flat list of menu nodes: one node per
 * classification, one per custom field that has an Id, and one per distinct value of that field. A
 * field's values come first from its comma-separated Definition and then from the stored values
 * whose key equals the field Id. Each parent node's HasSubnodes is set from whether it produced
 * children. The final list is ordered only by DisplayName, so parents and children are interleaved
 * by name.
 */
using Brivitro.Repository.Services.Features.Classification.DTO;
using Brivitro.Repository.Services.Features.Menus.Builders;
using Brivitro.Repository.Services.Features.Menus.DTO;
using System.Collections.Generic;
using System.Linq;

namespace Brivitro.Repository.Services.SqlServer.Features.Menus.Classification
{
    public class ClassificationTreeDataPreparationService
    {
        public IEnumerable<MenuNodeDTO> GetTreeData(IEnumerable<ClassificatorDTO> classificators,
            IEnumerable<KeyValuePair<int, string>> customFieldsValues)
        {
            // A null value list yields no nodes at all, even when classifications exist.
            if (classificators == null || classificators.Count() == 0 || customFieldsValues == null)
            {
                return [];
            }

            var result = new List<MenuNodeDTO>();
            // This is a deferred query. It is re-evaluated on each loop pass and filtered by
            // ClassificationId, so a field shows up only under its own classification.
            var customFields = classificators.Select(x => x.Fields).SelectMany(x => x).Where(x => x.Id != null);
            var builder = new DataDictionaryMenuNodeDTOBuilder();
            foreach (var classificator in classificators)
            {
                var mainNode = builder.Build(classificator);
                var childNodes = PrepareChildObjects(customFieldsValues, customFields.Where(x => x.ClassificationId == classificator.Id),
                    builder);
                mainNode.HasSubnodes = childNodes.Count() > 0;
                result.Add(mainNode);
                result.AddRange(childNodes);
            }

            // OrderBy is stable, so nodes with equal DisplayName keep their insertion order.
            return result.OrderBy(x => x.DisplayName);
        }

        private IEnumerable<MenuNodeDTO> PrepareChildObjects(IEnumerable<KeyValuePair<int, string>> customFieldsValues, IEnumerable<ClassificatorCustomFieldDTO> fields,
            DataDictionaryMenuNodeDTOBuilder builder)
        {
            var result = new List<MenuNodeDTO>();
            foreach (var field in fields)
            {
                var fieldNode = builder.Build(field);
                var valueNodes = new List<MenuNodeDTO>();
                valueNodes.AddRange(PrepareValues(field, customFieldsValues.Where(x => x.Key == field.Id)));
                fieldNode.HasSubnodes = valueNodes.Count > 0;
                result.Add(fieldNode);
                result.AddRange(valueNodes);
            }

            return result;
        }

        private IEnumerable<MenuNodeDTO> PrepareValues(ClassificatorCustomFieldDTO field, IEnumerable<KeyValuePair<int, string>> values)
        {
            var result = new List<MenuNodeDTO>();
            var builder = new DataDictionaryMenuNodeDTOBuilder();
            var fieldValues = values.Where(x => x.Key == field.Id).Select(x => x.Value);
            // Definition values are added first, so a stored value equal to one of them is not
            // added a second time.
            result.AddRange(GetClassificatorCustomFieldDefinitionValue(field, builder));
            foreach (var value in fieldValues)
            {
                // The check is exact and case-sensitive. It compares the raw value against the
                // DisplayName of the nodes already added, and the value is trimmed only when its
                // node is built.
                if (!result.Select(x=>x.DisplayName).Contains(value))
                {
                    result.Add(builder.Build(field, value.Trim()));
                }
            }

            return result.OrderBy(x => x.DisplayName);
        }

        private IEnumerable<MenuNodeDTO> GetClassificatorCustomFieldDefinitionValue(ClassificatorCustomFieldDTO field,
            DataDictionaryMenuNodeDTOBuilder builder)
        {

            var result = new List<MenuNodeDTO>();
            // For example, "Low, High" splits into "Low" and " High", and both are trimmed before
            // building.
            var values = field.Definition?.Split(',');
            if (values == null)
            {
                return [];
            }

            foreach (var value in values)
            {
                result.Add(builder.Build(field, value.Trim()));
            }
            return result;
        }
    }
}
