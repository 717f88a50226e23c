/*
 * Describes a rule linked to a classificator by ClassificatorId and naming a mask. It carries five
 * settable custom-field value strings.
 */
namespace Brivitro.Model.Data.Classificator
{
    public interface IClassificationRule
    {
        int Id { get; set; }
        int ClassificatorId { get; }
        string MaskName { get; }
        string CustomField_1_Value { get; set; }
        string CustomField_2_Value { get; set; }
        string CustomField_3_Value { get; set; }
        string CustomField_4_Value { get; set; }
        string CustomField_5_Value { get; set; }
    }
}
