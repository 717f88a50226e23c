/*
 * Assigns custom field classes during the 8.1 upgrade: it seeds nine class rows, then uses a
 * caller-supplied lookup function to turn class codes into ids and writes those ids onto built-in
 * fields, classificator fields, title-matched fields and classificator definitions. Each public
 * method wraps its calls in one RunTransactionally call and passes internalTransaction on to every
 * helper and lookup. Each protected helper loads command text chosen by its own method name, binds
 * named parameters and runs one non-query. The class rows must be inserted before any update
 * method runs, because every update depends on looking up ids by these codes.
 */
using Brivitro.Data.Sql.Base.Commands.Upgrade.Common;
using System.Data.Common;
using System.Reflection;
using Brivitro.Data.Sql.Base.Configuration;
using static Brivitro.Data.Sql.Base.DatabaseDefinition.DatabaseHelper;
using Brivitro.Data.Sql.Base.Support.Extensions;

namespace Brivitro.Data.Sql.Base.Commands.Upgrade.V8_1.Manipulation
{
    /// <summary>
    /// Data changes for the 8.1 upgrade. The command text for each protected method is found by its
    /// method name.
    /// </summary>
    public class UpdateCommandsBase<ConnectionType> : CommonCommands<ConnectionType>, Data.Base.Interfaces.Upgrade.V8_1.Manipulation.IUpdateCommands
        where ConnectionType : DbConnection, new()
    {
        public UpdateCommandsBase(ConfigurationDataBase configurationData, string connectionString): base(configurationData, "Upgrade.V8_1.Manipulation")
        {
        }

        /// <summary>
        /// Seeds the nine class codes with sort values 1 to 9. The update methods below look up
        /// classes by these code strings, so renaming a code here breaks those lookups.
        /// </summary>
        public void InsertCustomFieldClassesValues(DbTransaction transaction = null)
        {
            // All nine inserts run inside a single RunTransactionally call and share
            // internalTransaction, so they belong to one transaction.
            RunTransactionally(internalTransaction =>
            {
                // Sort values follow the call order, so DESCRIPTION gets 1 and OTHER gets 9.
                // DESCRIPTION is seeded here but no method in this class looks it up.
                InsertCustomFieldClassesValue("DESCRIPTION", "Description", 1, internalTransaction);
                InsertCustomFieldClassesValue("LABEL", "Label", 2, internalTransaction);
                InsertCustomFieldClassesValue("STATUS", "Status", 3, internalTransaction);
                InsertCustomFieldClassesValue("ROLE", "Role", 4, internalTransaction);
                InsertCustomFieldClassesValue("CLASSIFICATION", "Classification", 5, internalTransaction);
                InsertCustomFieldClassesValue("DOMAIN", "Domain", 6, internalTransaction);
                InsertCustomFieldClassesValue("FORMAT", "Format", 7, internalTransaction);
                InsertCustomFieldClassesValue("MAPPING", "Mapping", 8, internalTransaction);
                InsertCustomFieldClassesValue("OTHER", "Other", 9, internalTransaction);
            }, transaction);
        }

        /// <summary>
        /// Assigns classes to the built-in custom fields, matched by field code. Each class id is
        /// looked up once and reused for all of its fields.
        /// </summary>
        public void UpdateDefaultCustomFieldsClasses(System.Func<string, DbTransaction, int?> getCustomFieldClassIdFunction, DbTransaction transaction = null)
        {
            // Each group below makes one lookup call and then one update command per field code,
            // all on the same internalTransaction.
            RunTransactionally(internalTransaction =>
            {
                // If no class has the code, the lookup returns null, and that null is passed
                // unchanged as custom_field_class_id to every update in the group.
                int? formatClassId = getCustomFieldClassIdFunction.Invoke("FORMAT", internalTransaction);
                UpdateDefaultCustomFieldClasses(formatClassId, "lookup_values", internalTransaction);
                UpdateDefaultCustomFieldClasses(formatClassId, "format", internalTransaction);
                // The three FORMAT field codes are updated one at a time, each as a separate
                // statement that reuses formatClassId.
                UpdateDefaultCustomFieldClasses(formatClassId, "sample_values", internalTransaction);

                int? classificationClassId = getCustomFieldClassIdFunction.Invoke("CLASSIFICATION", internalTransaction);
                UpdateDefaultCustomFieldClasses(classificationClassId, "sensitive_data", internalTransaction);

                int? statusClassId = getCustomFieldClassIdFunction.Invoke("STATUS", internalTransaction);
                UpdateDefaultCustomFieldClasses(statusClassId, "status", internalTransaction);

                int? roleClassId = getCustomFieldClassIdFunction.Invoke("ROLE", internalTransaction);
                // ROLE covers five field codes, from owner through expert, and all of them get the
                // same roleClassId.
                UpdateDefaultCustomFieldClasses(roleClassId, "owner", internalTransaction);
                UpdateDefaultCustomFieldClasses(roleClassId, "data_steward", internalTransaction);
                UpdateDefaultCustomFieldClasses(roleClassId, "data_custodian", internalTransaction);
                UpdateDefaultCustomFieldClasses(roleClassId, "author", internalTransaction);
                UpdateDefaultCustomFieldClasses(roleClassId, "expert", internalTransaction);

                int? mappingClassId = getCustomFieldClassIdFunction.Invoke("MAPPING", internalTransaction);
                // MAPPING is the largest group, with eight field codes, each updated by its own
                // command.
                UpdateDefaultCustomFieldClasses(mappingClassId, "source_system", internalTransaction);
                UpdateDefaultCustomFieldClasses(mappingClassId, "source_table", internalTransaction);
                UpdateDefaultCustomFieldClasses(mappingClassId, "source_column", internalTransaction);
                UpdateDefaultCustomFieldClasses(mappingClassId, "transformation", internalTransaction);
                UpdateDefaultCustomFieldClasses(mappingClassId, "form", internalTransaction);
                UpdateDefaultCustomFieldClasses(mappingClassId, "form_field", internalTransaction);
                UpdateDefaultCustomFieldClasses(mappingClassId, "class", internalTransaction);
                UpdateDefaultCustomFieldClasses(mappingClassId, "class_property", internalTransaction);

                int? labelClassId = getCustomFieldClassIdFunction.Invoke("LABEL", internalTransaction);
                UpdateDefaultCustomFieldClasses(labelClassId, "label", internalTransaction);
                UpdateDefaultCustomFieldClasses(labelClassId, "also_known_as", internalTransaction);

                int? otherClassId = getCustomFieldClassIdFunction.Invoke("OTHER", internalTransaction);
                // encrypted is the only built-in field code given OTHER here. The wider OTHER
                // fallback is in UpdateCustomFieldsClasses.
                UpdateDefaultCustomFieldClasses(otherClassId, "encrypted", internalTransaction);
            }, transaction);
        }

        /// <summary>
        /// The field number selects which classificator field slot (1 or 2) is matched by name. It
        /// is sent as a custom parameter in text form, not as a bound value.
        /// </summary>
        public void UpdateClassificatorCustomFieldsClasses(System.Func<string, DbTransaction, int?> getCustomFieldClassIdFunction, DbTransaction transaction = null)
        {
            RunTransactionally(internalTransaction =>
            {
                // Both classificator field names in this group are matched in slot 1 and get the
                // CLASSIFICATION id.
                int? classificationClassId = getCustomFieldClassIdFunction.Invoke("CLASSIFICATION", internalTransaction);
                UpdateClassificatorCustomFieldClasses(classificationClassId, "PII", 1, internalTransaction);
                UpdateClassificatorCustomFieldClasses(classificationClassId, "GDPR Classification", 1, internalTransaction);

                int? domainClassId = getCustomFieldClassIdFunction.Invoke("DOMAIN", internalTransaction);
                // Both PII Data Domain and GDPR Data Domain are matched in slot 2 and get the
                // DOMAIN id.
                UpdateClassificatorCustomFieldClasses(domainClassId, "PII Data Domain", 2, internalTransaction);
                UpdateClassificatorCustomFieldClasses(domainClassId, "GDPR Data Domain", 2, internalTransaction);
            }, transaction);
        }

        /// <summary>
        /// Assigns classes by matching a value against custom field titles. Several of these passes
        /// can match the same field, so the order of the calls decides the result.
        /// </summary>
        public void UpdateCustomFieldsClasses(System.Func<string, DbTransaction, int?> getCustomFieldClassIdFunction, DbTransaction transaction = null)
        {
            RunTransactionally(internalTransaction =>
            {
                // For example, if a field is matched by both the status pass and the later owner
                // pass, it ends up with the ROLE id, because the owner pass runs after the status
                // pass.
                int? statusClassId = getCustomFieldClassIdFunction.Invoke("STATUS", internalTransaction);
                UpdateCustomFieldClasses(statusClassId, "status", internalTransaction);

                int? roleClassId = getCustomFieldClassIdFunction.Invoke("ROLE", internalTransaction);
                UpdateCustomFieldClasses(roleClassId, "owner", internalTransaction);

                int? mappingClassId = getCustomFieldClassIdFunction.Invoke("MAPPING", internalTransaction);
                // MAPPING is applied for two title values, source and destination, in two separate
                // passes.
                UpdateCustomFieldClasses(mappingClassId, "source", internalTransaction);
                UpdateCustomFieldClasses(mappingClassId, "destination", internalTransaction);

                int? labelClassId = getCustomFieldClassIdFunction.Invoke("LABEL", internalTransaction);
                UpdateCustomFieldClasses(labelClassId, "label", internalTransaction);

                int? classificationClassId = getCustomFieldClassIdFunction.Invoke("CLASSIFICATION", internalTransaction);
                UpdateCustomFieldClasses(classificationClassId, "classification", internalTransaction);
                // The three CLASSIFICATION passes reuse one id. The value sensitiv is passed
                // exactly as written, and how it is matched against titles is decided by the
                // command text.
                UpdateCustomFieldClasses(classificationClassId, "sensitiv", internalTransaction);
                UpdateCustomFieldClasses(classificationClassId, "personal", internalTransaction);

                // OTHER is looked up only here, just before the fallback pass that uses it.
                int? otherClassId = getCustomFieldClassIdFunction.Invoke("OTHER", internalTransaction);
                // Runs last, so that the OTHER class only goes to fields that no earlier pass has
                // given a class.
                UpdateCustomFieldOtherNotSetClasses(otherClassId, internalTransaction);
            }, transaction);
        }

        /// <summary>
        /// Fills the classificator class columns for slot 1 with CLASSIFICATION and slot 2 with
        /// DOMAIN.
        /// </summary>
        public void UpdateClassificatorsDefinitionCustomFieldsClasses(System.Func<string, DbTransaction, int?> getCustomFieldClassIdFunction, DbTransaction transaction = null)
        {
            RunTransactionally(internalTransaction =>
            {
                int? statusClassId = getCustomFieldClassIdFunction.Invoke("STATUS", internalTransaction);

                int? classificationClassId = getCustomFieldClassIdFunction.Invoke("CLASSIFICATION", internalTransaction);
                // Slot 1 is paired with CLASSIFICATION and slot 2 with DOMAIN, the same pairing
                // that UpdateClassificatorCustomFieldsClasses uses.
                UpdateClassificatorsDefinitionCustomFieldClasses(classificationClassId, 1, internalTransaction);

                int? domainClassId = getCustomFieldClassIdFunction.Invoke("DOMAIN", internalTransaction);
                UpdateClassificatorsDefinitionCustomFieldClasses(domainClassId, 2, internalTransaction);
            }, transaction);
        }

        public void AddVersionWithReleaseRow(DbTransaction transaction)
        {
            // Version 8.1.0. The release parts must match the ones passed in
            // SetVersionWithReleaseAsStable.
            AddVersionWithReleaseRowWithChecking(8, 1, 0, transaction);
        }

        /// <summary>
        /// In the 8.1 upgrade this is the last step, run after every class assignment. It uses the
        /// same 8, 1, 0 parts as AddVersionWithReleaseRow.
        /// </summary>
        public void SetVersionWithReleaseAsStable(DbTransaction transaction)
        {
            SetVersionWithReleaseAsStableWithChecking(8, 1, 0, transaction);
        }

        protected void InsertCustomFieldClassesValue(string code, string name, int sort,
            DbTransaction transaction = null)
        {
            // GetCurrentMethod is called directly here, not inside a lambda, so it resolves to
            // this helper. The command text is therefore chosen by the name
            // InsertCustomFieldClassesValue, and renaming the method changes which command is
            // loaded.
            GetCommand(MethodBase.GetCurrentMethod(), transaction, false).AddParameter("code", code)
                .AddParameter("name", name)
                .AddParameter("sort", (int?)sort).ExecuteNonQueryManaged();
        }

        protected void UpdateDefaultCustomFieldClasses(int? customFieldClassId, string customFieldCode, DbTransaction transaction = null)
        {
            // The parameter names custom_field_class_id and custom_field_code must match the
            // placeholders in the loaded command text, and a null class id is bound as it is.
            GetCommand(MethodBase.GetCurrentMethod(), transaction, false).AddParameter("custom_field_class_id", customFieldClassId)
                .AddParameter("custom_field_code", customFieldCode)
                .ExecuteNonQueryManaged();
        }
        
        /// <summary>
        /// No range check is made here, so any int is passed on. The callers in this class pass
        /// only 1 or 2.
        /// </summary>
        protected void UpdateClassificatorCustomFieldClasses(int? customFieldClassId, string classificatorFieldName, int fieldNumber, DbTransaction transaction = null)
        {
            // fieldNumber.ToString() produces a plain integer, for example 2 gives "2".
            GetCommand(MethodBase.GetCurrentMethod(), transaction, false).AddParameter("custom_field_class_id", customFieldClassId)
                .AddParameter("classificator_field_name", classificatorFieldName)
                .AddCustomParameter("FIELD_NUMBER", fieldNumber.ToString())
                .ExecuteNonQueryManaged();
        }

        /// <summary>
        /// Unlike FIELD_NUMBER, the title value is bound as a normal parameter, so its text is not
        /// spliced into the command.
        /// </summary>
        protected void UpdateCustomFieldClasses(int? customFieldClassId, string titleLikeValue, DbTransaction transaction = null)
        {
            GetCommand(MethodBase.GetCurrentMethod(), transaction, false).AddParameter("custom_field_class_id", customFieldClassId)
                .AddParameter("title_like_value", titleLikeValue)
                .ExecuteNonQueryManaged();
        }

        /// <summary>
        /// The only parameter is the class id. Which fields count as not yet set is decided
        /// entirely by the loaded command text.
        /// </summary>
        protected void UpdateCustomFieldOtherNotSetClasses(int? customFieldClassId, DbTransaction transaction = null)
        {
            GetCommand(MethodBase.GetCurrentMethod(), transaction, false).AddParameter("custom_field_class_id", customFieldClassId)
                .ExecuteNonQueryManaged();
        }
        
        /// <summary>
        /// No classificator name is given, so the slot number and the class id are the only inputs.
        /// Each call updates whichever rows the command text selects for that slot.
        /// </summary>
        protected void UpdateClassificatorsDefinitionCustomFieldClasses(int? customFieldClassId, int fieldNumber, DbTransaction transaction = null)
        {
            GetCommand(MethodBase.GetCurrentMethod(), transaction, false).AddParameter("custom_field_class_id", customFieldClassId)
                .AddCustomParameter("FIELD_NUMBER", fieldNumber.ToString())
                .ExecuteNonQueryManaged();
        }
    }
}
