/*
 * Writes descriptions verbatim, with no HTML decoding and no plain-text or search copies, and
 * records AI-generated descriptions the same way the HTML description writer does.
 */
using Brivitro.Repository.EntityFrameworkModel.Context;
using Brivitro.Repository.EntityFrameworkModel.Customization.Interfaces;
using Brivitro.Repository.Services.Features.AI.DTO;
using Brivitro.Repository.Services.Interfaces;
using System;
using System.Text.Json;
using System.Threading.Tasks;

namespace Brivitro.Repository.Services.SqlServer.Services.WriteServices
{
    public class PlainDescriptionWriteService : BaseService, IPlainDescriptionWriteService, IDescriptionBaseWriteService
    {
        public PlainDescriptionWriteService(RepositoryDbContext repositoryContext) : base(repositoryContext)
        {
        }

        public async Task<IBaseDescription> UpdateDescription(IBaseDescription descriptionObject, string description)
        {
            // Only Description is set; any other description columns keep their earlier values.
            descriptionObject.Description = description;

            // SaveChangesAsync persists every change tracked by the context, not just this object,
            // and saves this object only if the context tracks it.
            await RepositoryContext.SaveChangesAsync();
            return descriptionObject;
        }

        public async Task<IBaseAiProperties> UpdateAiDescription(IBaseAiProperties descriptionObject, string description, GeneratedByAIEngineDTO generatedByAIEngine)
        {
            IBaseAiProperties castedDescription = descriptionObject;

            castedDescription.DescriptionAi = description;
            // A null engine becomes an empty DTO before serializing, so the column gets an
            // object's JSON rather than null.
            castedDescription.DescriptionAiBy = JsonSerializer.Serialize(generatedByAIEngine ?? new GeneratedByAIEngineDTO());
            castedDescription.DescriptionAiCreationDate = DateTime.Now;

            await RepositoryContext.SaveChangesAsync();
            return castedDescription;
        }
    }
}
