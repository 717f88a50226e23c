/*
 * Builds the prompt for describing one column. It has three parts: a system instruction naming the
 * parent object type, a user message listing the column's technical properties, and an opening
 * assistant sentence naming the column and its parent. Flags and optional values each add a short
 * sentence only when present. Nullability is the exception and is always stated. GetBackupMessage
 * is the short alternative for when little output room is left.
 */
using Brivitro.LLMs.AIAutodocumentation.Enums;
using System;
using System.Linq;
using System.Text;

namespace Brivitro.LLMs.AIAutodocumentation.Models
{
    public class ColumnInputModel: InputModel
    {
        public string DataType { get; private set; }
        public bool IsNullable { get; private set; }
        public bool IsUniqueKey { get; private set; }
        public bool PkConstraint { get; private set; }
        public string FkTargetName { get; private set; }
        public string DefaultValue { get; private set; }
        public string CalculationFormula { get; private set; }
        public string ParentName { get; private set; }
        public string ParentObjectType { get; private set; }
        public ColumnInputModel() : base() { }
        /// <summary>
        /// parentObjectType must be non-null because GetMessage lower-cases it. The key flags
        /// default to false and the optional strings to null.
        /// </summary>
        public ColumnInputModel(string id, string name, string dataType, bool isNullable,string parentName, string parentObjectType, bool pkConstraint = false, string fkTargetName = null, bool isUniqueKey = false, string defaultValue= null, string calculationFormula = null) : base()
        {
            Id = id;
            Name = name;
            DataType = dataType;
            IsNullable = isNullable;
            PkConstraint = pkConstraint;
            FkTargetName = fkTargetName;
            IsUniqueKey = isUniqueKey;
            DefaultValue = defaultValue;
            CalculationFormula = calculationFormula;
            ParentName = parentName;
            ParentObjectType = parentObjectType;
        }

        /// <summary>
        /// Same three-message layout as BaseInputModel; the column name, data type, default and
        /// formula are inserted without cleaning, escaped as JSON string content.
        /// </summary>
        public override string GetMessage()
        {
            // ParentObjectType is lower-cased for the system and assistant texts but kept as given
            // inside the user message.
            return  $@"{{""role"": ""{AIAutodocumentationRoleEnum.GetRole(AIAutodocumentationRoleEnum.AIAutodocumentationRole.system)}"", ""content"": ""{string.Format(Messages.columnSystemMessage, EscapeJson(ParentObjectType.ToLower()))}""}}," +
                    $@"{{""role"": ""{AIAutodocumentationRoleEnum.GetRole(AIAutodocumentationRoleEnum.AIAutodocumentationRole.user)}"", ""content"": ""{EscapeJson(GetColumnMessage())}""}}," +
                    $@"{{""role"": ""{AIAutodocumentationRoleEnum.GetRole(AIAutodocumentationRoleEnum.AIAutodocumentationRole.assistant)}"", ""content"": ""{string.Format(Messages.assistantColumnMessage, EscapeJson(Name), EscapeJson(ParentName), EscapeJson(ParentObjectType.ToLower()))}""}}";
        }

        public override string GetBackupMessage()
        {
            return $@"{{""role"": ""{AIAutodocumentationRoleEnum.GetRole(AIAutodocumentationRoleEnum.AIAutodocumentationRole.user)}"", ""content"": ""{EscapeJson(GetColumnBackupMessage())}""}}";
        }

        private string GetColumnMessage()
        {
            StringBuilder messageBuilder = new StringBuilder();
            messageBuilder.Append("Please provide an overview description of the following column. Don't focus on technical aspects as uniqueness, referential integrity, or metadata.");
            messageBuilder.Append(" These are technical properties of described column.");
            // For column "Id" of a "table" named "Orders" with type "int", this part reads "
            // Column name is Id; It comes from table named Orders; Column datatype is int;".
            messageBuilder.Append($" Column name is {Name};");
            messageBuilder.Append($" It comes from {ParentObjectType} named {ParentName};");
            // DataType is skipped only when null or empty. The later optional strings are also
            // skipped when they hold only whitespace.
            if (!string.IsNullOrEmpty(DataType))
            {
                messageBuilder.Append($" Column datatype is {DataType};");
            }

            if(PkConstraint)
            {
                messageBuilder.Append("Column is a primary key; ");
            }

            // Nullability has no skip case: each message states either nullable or not nullable.
            messageBuilder.Append(GetNullableMessage());

            if (!string.IsNullOrWhiteSpace(FkTargetName))
            {
                // FkTargetName is inserted as the name of the referenced table.
                messageBuilder.Append($"This column is a foreign key reference to {FkTargetName} table; ");
            }

            if (IsUniqueKey)
            {
                messageBuilder.Append("Column is a unique key; ");
            }

            if (!string.IsNullOrWhiteSpace(DefaultValue))
            {
                messageBuilder.Append($"Default value of column is {DefaultValue}; ");
            }

            if (!string.IsNullOrWhiteSpace(CalculationFormula))
            {
                // Formula text is inserted verbatim. Quotes or backslashes in it are escaped by
                // GetMessage, not removed.
                messageBuilder.Append($"Column value is calculated with formula: {CalculationFormula}; ");
            }

            return messageBuilder.ToString();
        }

        private string GetColumnBackupMessage()
        {
            // Carries only the column and parent names, so its length does not grow with the
            // column's properties.
            return $"What column {Name} from {ParentObjectType} {ParentName} can hold;";
        }


        private string GetNullableMessage()
        {
            if(IsNullable)
            {
                return "Column is nullable; ";
            }

            return "Column is not nullable; ";
        }


    }
}
