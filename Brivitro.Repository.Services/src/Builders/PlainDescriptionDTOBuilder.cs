/*
 * Builds a PlainDescriptionDTO in the same way: each chained call sets Plain or PlainShort only
 * when its condition holds, and otherwise keeps the earlier value.
 */
using Brivitro.Repository.Services.DTO;
using Brivitro.Repository.Services.Tools;

namespace Brivitro.Repository.Services.Builders;
public class PlainDescriptionDTOBuilder
{
    public PlainDescriptionDTO PlainDescription { get; set; }

    public PlainDescriptionDTOBuilder()
    {
        PlainDescription = new PlainDescriptionDTO();
    }

    public PlainDescriptionDTOBuilder JoinPlainDescription(string description, bool condition = true)
    {
        if(condition)
        {
            PlainDescription.Plain = description;
        }

        return this;
    }
    public PlainDescriptionDTOBuilder JoinShortDescriptionPlain(string descriptionPlain, bool condition, int? length = null)
    {
        if (condition)
        {
            // length goes to the helper as given, null included, which leaves the shortening
            // length to the helper.
            PlainDescription.PlainShort = DescriptionHelper.GetShortDescriptionPlain(descriptionPlain, length);
        }
        return this;
    }
}
