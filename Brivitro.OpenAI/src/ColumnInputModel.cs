/*
 * Holds one column's metadata and renders it as the English prompt that asks the model to describe
 * the column, plus a one-sentence backup prompt. The constructor sets every property once.
 * GetColumnMessage writes fixed sentences and then one clause for each property that is set;
 * GetNullableMessage supplies the one clause that is always present.
 */
using System.Linq;
using System.Text;

namespace Brivitro.OpenAI
{
    public class ColumnInputModel
    {
        public string Id { get; private set; }
        public string Name { get; private set; }
        public string DataType { get; private set; }
        public bool IsNullable { get; private set; }
        public bool IsUniqueKey { get; private set; }
        public bool PkConstraint { get; private set; }
        public string FkTargetName { get; private set; }
        public string DefaultValue { get; private set; }
        public string CalculationFormula { get; private set; }
        public string ParentName { get; private set; }
        public string ParentObjectType { get; private set; }

        /// <summary>
        /// Leaves all strings null and all flags false.
        /// </summary>
        public ColumnInputModel()
        {
        }

        /// <summary>
        /// Only id, name, dataType, isNullable, parentName and parentObjectType are required. Key
        /// flags default to false and the remaining text to null, which makes the matching clauses
        /// drop out of the prompt.
        /// </summary>
        public ColumnInputModel(string id, string name, string dataType, bool isNullable, string parentName, string parentObjectType, bool pkConstraint = false, string fkTargetName = null, bool isUniqueKey = false, string defaultValue = null, string calculationFormula = null)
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
        /// Name and parent are always written, even when null. DataType is left out only when null
        /// or empty, while the foreign key, default and formula clauses are also left out when
        /// blank. For name Total in a "table" named Orders, the fixed part ends " Column name is
        /// Total; It comes from table named Orders;".
        /// </summary>
        public string GetColumnMessage()
        {
            StringBuilder message = new StringBuilder();
            message.Append("Please provide an overview description of the following column. Don't focus on technical aspects as uniqueness, referential integrity, or metadata.");
            message.Append(" These are technical properties of described column.");
            message.Append($" Column name is {Name};");
            message.Append($" It comes from {ParentObjectType} named {ParentName};");

            if (!string.IsNullOrEmpty(DataType))
            {
                message.Append($" Column datatype is {DataType};");
            }

            if (PkConstraint)
            {
                message.Append("Column is a primary key; ");
            }

            message.Append(GetNullableMessage());

            if (!string.IsNullOrWhiteSpace(FkTargetName))
            {
                message.Append($"This column is a foreign key reference to {FkTargetName} table; ");
            }

            if (IsUniqueKey)
            {
                message.Append("Column is a unique key; ");
            }

            if (!string.IsNullOrWhiteSpace(DefaultValue))
            {
                message.Append($"Default value of column is {DefaultValue}; ");
            }

            if (!string.IsNullOrWhiteSpace(CalculationFormula))
            {
                message.Append($"Column value is calculated with formula: {CalculationFormula}; ");
            }

            return message.ToString();
        }

        /// <summary>
        /// Fallback prompt with only name and parent, e.g. "What column Total from table Orders can
        /// hold;".
        /// </summary>
        public string GetColumnBackupMessage()
        {
            return $"What column {Name} from {ParentObjectType} {ParentName} can hold;";
        }

        /// <summary>
        /// Nullability is a bool, so unlike the other clauses one of these two sentences is always
        /// added.
        /// </summary>
        public string GetNullableMessage()
        {
            if (IsNullable)
            {
                return "Column is nullable; ";
            }
            else
            {
                return "Column is not nullable; ";
            }
        }
    }
}
