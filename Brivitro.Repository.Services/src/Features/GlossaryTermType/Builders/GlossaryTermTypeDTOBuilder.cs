/*
 * Turns a GlossaryTermTypes entity into a GlossaryTermTypeDTO. Build creates a fresh result on
 * every call before Default fills it, so one instance can serve several entities in turn.
 */
using Brivitro.Application.Common.Models;
using Brivitro.Persistence.Common.Models;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.Repository.Services.Features.GlossaryTermType.DTO;
using Brivitro.Repository.Services.Tools;

namespace Brivitro.Repository.Services.Features.GlossaryTermType.Builders
{
    public class GlossaryTermTypeDTOBuilder
    {
        private GlossaryTermTypeDTO result;

        public GlossaryTermTypeDTO Build(GlossaryTermTypes data)
        {
            result = new GlossaryTermTypeDTO();

            Default(data);

            return result;
        }

        private GlossaryTermTypeDTOBuilder Default(GlossaryTermTypes data)
        {
            result.Id = data.TermTypeId;
            // A null or empty code becomes UNDEFINED; any other code is upper-cased.
            result.Code = GlossaryTypeMapper.MapCodeToValue(data.Code);
            result.IconId = data.IconId;
            result.Title = data.Title;
            // ListName is exposed twice: the stored text for display and a URL-friendly value
            // derived from it.
            result.ListName = new ValueNameDTO
            {
                DisplayName = data.ListName,
                Value = CodeValueTools.GetUrlFriendlyInput(data?.ListName)
            };

            return this;
        }
    }
}
