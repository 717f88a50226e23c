/*
 * Stores an HTML description on an object in three forms, and records AI-generated descriptions
 * with their engine and time, saving through the RepositoryDbContext. The HTML is decoded once,
 * then converted to plain text that feeds both the plain and the search columns, so all three
 * follow from a single input. The update helpers come from a BaseDatabaseObjectUpdateMethods
 * instance created with each service.
 */
using Brivitro.Repository.EntityFrameworkModel.Context;
using Brivitro.Repository.EntityFrameworkModel.Customization.Interfaces;
using Brivitro.Repository.Services.Features.AI.DTO;
using Brivitro.Repository.Services.Features.DatabaseObjects.BaseDatabaseObject;
using Brivitro.Repository.Services.Interfaces;
using Brivitro.Repository.Services.Tools;
using System.Text.Json;
using System.Threading.Tasks;
using System;

namespace Brivitro.Repository.Services.SqlServer.Services.WriteServices
{
    public class DescriptionWriteService : BaseService, IDescriptionWriteService, IDescriptionBaseWriteService
    {
        private readonly BaseDatabaseObjectUpdateMethods updateMethods;
        public DescriptionWriteService(RepositoryDbContext repositoryContext) : base(repositoryContext)
        {
            this.updateMethods = new BaseDatabaseObjectUpdateMethods();
        }

        public async Task<IBaseDescription> UpdateDescription(IBaseDescription descriptionObject, string description)
        {
            // The as-cast gives null for an object that is not an IDescription; the assignments
            // below use IDescription members.
            var castedDescription = descriptionObject as IDescription;

            string decodedDescription = HtmlDescriptionDecoder.Decode(description);
            // Literal "&nbsp;" entities left after conversion are removed, e.g. "Hello&nbsp;World"
            // becomes "HelloWorld", and the next line decodes the plain text once more.
            string descriptionPlain = HtmlDescriptionDecoder.DecodedHtmlToPlainText(decodedDescription).Replace("&nbsp;", "");
            descriptionPlain = HtmlDescriptionDecoder.DecodePlainText(descriptionPlain);

            castedDescription.Description = updateMethods.GetDescriptionValue(decodedDescription);
            // Description goes through two helpers in turn: GetDescriptionValue first, then
            // GetDescription on that result.
            castedDescription.Description = updateMethods.GetDescription(castedDescription.Description);
            castedDescription.DescriptionPlain = updateMethods.GetDescriptionValue(descriptionPlain);
            // The search copy is the lowercased plain text; the null-conditional keeps a null
            // plain text null instead of throwing.
            castedDescription.DescriptionSearch = updateMethods.GetDescriptionValue(descriptionPlain?.ToLower());

            await RepositoryContext.SaveChangesAsync();
            return castedDescription;
        }

        public async Task<IBaseAiProperties> UpdateAiDescription(IBaseAiProperties descriptionObject, string description, GeneratedByAIEngineDTO generatedByAIEngine)
        {
            IBaseAiProperties castedDescription = descriptionObject;

            castedDescription.DescriptionAi = description;
            // A null engine is replaced by an empty DTO, so DescriptionAiBy holds the JSON of an
            // object, not the JSON literal null.
            castedDescription.DescriptionAiBy = JsonSerializer.Serialize(generatedByAIEngine ?? new GeneratedByAIEngineDTO());
            // DateTime.Now records the server's local time, not UTC.
            castedDescription.DescriptionAiCreationDate = DateTime.Now;

            await RepositoryContext.SaveChangesAsync();
            return castedDescription;
        }
    }
}
