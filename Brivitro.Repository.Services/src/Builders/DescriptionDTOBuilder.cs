/*
 * Builds a DescriptionDTO step by step. The constructor starts it with three null values, and each
 * chained Join method sets one property only when its condition is true, leaving it unchanged
 * otherwise.
 */
using Brivitro.Repository.Services.DTO;
using Brivitro.Repository.Services.Tools;

namespace Brivitro.Repository.Services.Builders;
public class DescriptionDTOBuilder
{
    public DescriptionDTO Description { get; private set; }
    public DescriptionDTOBuilder()
    {
       Description = new DescriptionDTO(null, null, null);
    }
    public DescriptionDTOBuilder JoinDescriptionFormatted(string description, bool condition = true)
    {
        if (condition)
        {
            Description.Formatted = description;
        }
        return this;
    }

    public DescriptionDTOBuilder JoinDescriptionPlain(string descriptionPlain, bool condition = true)
    {
        if (condition)
        {
            Description.Plain = descriptionPlain;
        }
        return this;
    }

    public DescriptionDTOBuilder JoinShortDescriptionPlain(string descriptionPlain, bool condition)
    {
        if (condition)
        {
            // Here condition has no default, and the stored text is the helper's shortened form of
            // the input, not the input itself.
            Description.PlainShort = DescriptionHelper.GetShortDescriptionPlain(descriptionPlain); 
        }
        return this;
    }
}
