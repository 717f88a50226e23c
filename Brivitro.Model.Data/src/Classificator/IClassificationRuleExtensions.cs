/*
 * Gives read and write access by number to the five custom field values of any
 * IClassificationRule.
 */
using Brivitro.Model.Data.Classificator;

namespace Brivitro.Model.Data.Classificator
{
    public static class IClassificationRuleExtensions
    {
        /// <summary>
        /// Sets slots 1 to 5; any other number matches no case and leaves the rule unchanged,
        /// without raising an error.
        /// </summary>
        public static void SetCustomFieldValue(this IClassificationRule rule, int number, string value)
        {
            switch (number)
            {
                case 1:
                    rule.CustomField_1_Value = value;
                    break;
                case 2:
                    rule.CustomField_2_Value = value;
                    break;
                case 3:
                    rule.CustomField_3_Value = value;
                    break;
                case 4:
                    rule.CustomField_4_Value = value;
                    break;
                case 5:

                    rule.CustomField_5_Value = value;
                    break;
            }
        }

        /// <summary>
        /// Same mapping as ClassificationRule.GetCustomFieldValue, including the empty string for
        /// numbers outside 1 to 5.
        /// </summary>
        public static string GetCustomFieldValue(this IClassificationRule rule, int number)
        {            
            switch (number)
            {
                case 1:
                    return rule.CustomField_1_Value;
                case 2:
                    return rule.CustomField_2_Value;
                case 3:
                    return rule.CustomField_3_Value;
                case 4:
                    return rule.CustomField_4_Value;
                case 5:
                    return rule.CustomField_5_Value;
                default:
                    return string.Empty;
            }
        }
    }
}
