/*
 * Represents one classification rule, loaded from a data row by column name: a classificator id, a
 * mask name and five custom field values. GetCustomFieldValue and the IClassificationRule
 * extensions address those values by number 1 to 5.
 */
using System.Data.Common;
using Brivitro.Helpers.Extensions;
using Brivitro.Model.Data.Classificator;
using Brivitro.Model.Data.Interfaces.Initialization.DbDataReader;

namespace Brivitro.Model.Data.Classificator
{
    public class ClassificationRule : IInitializable, IClassificationRule
    {
        public int Id { get; set; }
        public int ClassificatorId { get; set; }
        public string MaskName { get; set; }
        public string CustomField_1_Value { get; set; }
        public string CustomField_2_Value { get; set; }
        public string CustomField_3_Value { get; set; }
        public string CustomField_4_Value { get; set; }
        public string CustomField_5_Value { get; set; }

        public ClassificationRule() { }
        public ClassificationRule(DbDataReader data)
        {
            Initialize(data);
        }

        /// <summary>
        /// The rule id comes from column classificator_rule_id; the five custom field columns map
        /// one to one onto the numbered properties.
        /// </summary>
        public virtual void Initialize(DbDataReader data)
        {
            Id = data.Field<int>("classificator_rule_id");
            ClassificatorId = data.Field<int>("classificator_id");
            MaskName = data.Field<string>("mask_name");
            CustomField_1_Value = data.Field<string>("custom_field_1_value");
            CustomField_2_Value = data.Field<string>("custom_field_2_value");
            CustomField_3_Value = data.Field<string>("custom_field_3_value");
            CustomField_4_Value = data.Field<string>("custom_field_4_value");
            CustomField_5_Value = data.Field<string>("custom_field_5_value");
        }

        /// <summary>
        /// For a variable typed as ClassificationRule, C# picks this instance method over the
        /// extension method of the same name.
        /// </summary>
        public string GetCustomFieldValue(int number)
        {
            switch (number)
            {
                case 1:
                    return CustomField_1_Value;
                case 2:
                    return CustomField_2_Value;
                case 3:
                    return CustomField_3_Value;
                case 4:
                    return CustomField_4_Value;
                case 5:
                    return CustomField_5_Value;
                default:
                    // Any number outside 1 to 5 yields an empty string rather than null.
                    return string.Empty;
            }
        }
    }
}
