/*
 * Data-access facade for classificators. It forwards reads to commands.Select.Classificator and
 * the classification update to commands.Manipulation.Classificator, using the command set given to
 * the constructor. The only state it shares across calls is that command set. GetClassificators
 * reshapes each flat row into a model with five numbered custom-field slots. CustomFieldsId builds
 * on that model to collect field ids.
 */
using Brivitro.Data.Base.Commands.Parameters.Types;
using Brivitro.DataProcessing.CustomFields;
using Brivitro.DataProcessing.Synchronize.Classes;
using Brivitro.Model.Data.Classificator;
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace Brivitro.DataProcessing.Classificator
{
    public class ClassificatorDB : DataProcessing.MetadataServer.BaseCommonDBSupport
    {
        public ClassificatorDB(Data.Commands.CommandsSetBase commands)
        {
            // The command set is stored in the inherited commands field, which every other method
            // here uses.
            this.commands = commands;
        }

        public async Task<List<Classification>> GetClassifications(int classificationId,
            IEnumerable<CustomFieldRow> rowFields,
            IEnumerable<string> fieldValuesNames,
            IEnumerable<int> databasesIds, CancellationToken cancellationToken, Action progressAction)
        {
            // Select is lazy, so the rows are converted only when the command enumerates them. The
            // conversion runs again on each enumeration.
            var fields = rowFields.Select(x => BaseCustomFieldDB.ConvertToCustomField(x, false));
            // The cancellation token and progress callback are passed through unchanged.
            return await commands.Select.Classificator.GetClassifications(classificationId, fields, fieldValuesNames, databasesIds, cancellationToken, progressAction);
        }

        public List<Model.Data.Classificator.ClassificationStats> GetClassificationStats(string customFieldFieldName)
        {
            return commands.Select.Classificator.GetClassificationStats(customFieldFieldName);
        }

        public List<Model.Data.Classificator.ClassificationRule> GetClassificationRules(int classificatorId)
        {
            return commands.Select.Classificator.GetClassificationRules(classificatorId);
        }

        public List<Model.Data.Classificator.ClassificationMaskPattern> GetClassificationMasksPatterns()
        {
            return commands.Select.Classificator.GetClassificationMasksPatterns();
        }

        public List<Model.Data.Classificator.ClassificationMaskPattern> GetClassificationMaskPatterns(string maskName)
        {
            // maskName is passed to the query unchanged. The parameterless
            // GetClassificationMasksPatterns above passes no name.
            return commands.Select.Classificator.GetClassificationMaskPatterns(maskName);
        }

        public List<Model.Data.Classificator.ClassificationMaskPresence> GetClassificationMasksPresence()
        {
            return commands.Select.Classificator.GetClassificationMasksPresence();
        }

        public List<Model.Data.Classificator.ClassificationMaskPresence> GetClassificationMaskPresence(string maskName)
        {
            return commands.Select.Classificator.GetClassificationMaskPresence(maskName);
        }

        public bool CheckIfMaskExists(string maskName)
        {
            return commands.Select.Classificator.CheckIfMaskExists(maskName);
        }

        public List<string> GetFieldsTitlesForClassification()
        {
            return commands.Select.Classificator.GetFieldsTitlesForClassification();
        }

        public IEnumerable<ClassificatorModel> GetClassificators()
        {
            return MapToClassificatorModel(commands.Select.Classificator.GetClassificators());
        }

        public IEnumerable<int> CustomFieldsId(bool isProjectFile)
        {
            var result = new List<int>();

            // When isProjectFile is false, an empty list is returned and the classificators are
            // not queried.
            if (!isProjectFile)
            {
                return result;
            }

            foreach (var classificator in GetClassificators())
            {
                // Slots with no Id are skipped. Ids are not deduplicated. For example,
                // classificator A with slot ids 3, null, 5 and classificator B with 3 gives [3, 5,
                // 3], in classificator order and then slot order.
                foreach (var field in classificator.Fields.Where(x => x.Id.HasValue))
                {
                    result.Add(field.Id.Value);
                }
            }

            return result;
        }

        public void UpdateClassification(int classificaitionId, int? field1Id, int? field2Id,
            int? field3Id, int? field4Id, int? field5Id)
        {
            // The five nullable ids map to slots 1 to 5 in the same order as the custom_field_N
            // columns built by MapToClassificatorModel.
            commands.Manipulation.Classificator.UpdateClassification(classificaitionId, field1Id, field2Id, field3Id,
                field4Id, field5Id);
        }

        private IEnumerable<ClassificatorModel> MapToClassificatorModel(IEnumerable<ClassificatorDbDataModel> view)
        {
            var output = new List<ClassificatorModel>();
            // Each database row becomes one model. Its five custom-field columns become slots
            // numbered 1 to 5.
            foreach (var item in view)
            {
                var model = new ClassificatorModel();
                model.Title = item.Title;
                model.Description = item.Description;
                model.Id = item.ClassificatorId;

                ClassificatorCustomField field = new ClassificatorCustomField();
                field.Number = 1;
                // The name is trimmed, and a null name stays null.
                field.Title = item.CustomField_1_Name?.Trim();
                field.Id = item.CustomField_1_Id;
                field.Definition = item.CustomField_1_Definition;
                // IdFieldName and ValueFieldName are fixed column names derived from the slot
                // number, so slot N uses custom_field_N_id and custom_field_N_value.
                field.IdFieldName = "custom_field_1_id";
                field.ValueFieldName = "custom_field_1_value";
                field.CustomFieldClassId = item.CustomField_1_ClassId;
                field.CustomFieldFieldName = item.CustomField_1_FieldName;

                ClassificatorCustomField field2 = new ClassificatorCustomField();
                field2.Number = 2;
                field2.Title = item.CustomField_2_Name?.Trim();
                field2.Id = item.CustomField_2_Id;
                field2.Definition = item.CustomField_2_Definition;
                field2.IdFieldName = "custom_field_2_id";
                field2.ValueFieldName = "custom_field_2_value";
                field2.CustomFieldClassId = item.CustomField_2_ClassId;
                field2.CustomFieldFieldName = item.CustomField_2_FieldName;

                ClassificatorCustomField field3 = new ClassificatorCustomField();
                field3.Number = 3;
                field3.Title = item.CustomField_3_Name?.Trim();
                field3.Id = item.CustomField_3_Id;
                field3.Definition = item.CustomField_3_Definition;
                field3.IdFieldName = "custom_field_3_id";
                field3.ValueFieldName = "custom_field_3_value";
                field3.CustomFieldClassId = item.CustomField_3_ClassId;
                field3.CustomFieldFieldName = item.CustomField_3_FieldName;

                ClassificatorCustomField field4 = new ClassificatorCustomField();
                field4.Number = 4;
                field4.Title = item.CustomField_4_Name?.Trim();
                field4.Id = item.CustomField_4_Id;
                field4.Definition = item.CustomField_4_Definition;
                field4.IdFieldName = "custom_field_4_id";
                field4.ValueFieldName = "custom_field_4_value";
                field4.CustomFieldClassId = item.CustomField_4_ClassId;
                field4.CustomFieldFieldName = item.CustomField_4_FieldName;

                ClassificatorCustomField field5 = new ClassificatorCustomField();
                field5.Number = 5;
                field5.Title = item.CustomField_5_Name?.Trim();
                field5.Id = item.CustomField_5_Id;
                field5.Definition = item.CustomField_5_Definition;
                field5.IdFieldName = "custom_field_5_id";
                field5.ValueFieldName = "custom_field_5_value";
                field5.CustomFieldClassId = item.CustomField_5_ClassId;
                field5.CustomFieldFieldName = item.CustomField_5_FieldName;

                // All five slots are added in Number order, even when a slot's Id is null. Code
                // that reads the slots by position therefore sees the same five entries for every
                // classificator.
                model.Fields.Add(field);
                model.Fields.Add(field2);
                model.Fields.Add(field3);
                model.Fields.Add(field4);
                model.Fields.Add(field5);

                output.Add(model);
            }
            return output;
        }
    }
}
