/*
 * Serves read requests for parameter records and supplies the parameter-specific pieces that the
 * shared custom field base class needs. GetObjects hands a Sieve model to the injected query
 * service and builds one DTO per returned parameter, with base data, description and custom field
 * values. It then lets the glossary mapping service process the finished list before wrapping it
 * with the custom field definitions. GetObjectCount passes the same kind of Sieve model to the
 * query service's count method, so items and totals come from one source.
 */
using Brivitro.Application.Common.Exceptions;
using Brivitro.Persistence.Common.Models;
using Brivitro.Persistence.Features.CustomFields.Models;
using Brivitro.Repository.EntityFrameworkModel.Context;
using Brivitro.Repository.EntityFrameworkModel.Customization;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.Repository.Services.Tools;
using Brivitro.Shared.Enums;
using Brivitro.Repository.Services.SqlServer.Services;
using Microsoft.EntityFrameworkCore;
using Sieve.Models;
using Brivitro.Repository.Services.Features.GlossaryEntryMappings.Services;
using Brivitro.Repository.Services.Features.CustomFields.Extensions;
using Brivitro.Repository.Services.Features.CustomFields.Interfaces;
using Brivitro.Repository.Services.Features.DatabaseObjects.Parameters.Builders;
using Brivitro.Repository.Services.Features.DatabaseObjects.Parameters.DTO;
using Brivitro.Repository.Services.Features.DatabaseObjects.Parameters.Interfaces;
using Brivitro.Repository.Services.Features.Parameters.Interfaces;

namespace Brivitro.Repository.Services.SqlServer.Features.DatabaseObjects.Parameters.Services
{
    public class ParametersService : ObjectCustomFieldsService, IParametersService
    {
        private readonly GlossaryMappedEntriesService glossaryMappedEntriesService;
        private readonly IParameterQueryService parametersQueryService;

        public ParametersService(
            RepositoryDbContext repositoryContext,
            GlossaryMappedEntriesService glossaryMappedEntriesService,
            IParameterQueryService parametersQueryService) : base(repositoryContext)
        {
            this.glossaryMappedEntriesService = glossaryMappedEntriesService;
            this.parametersQueryService = parametersQueryService;
        }

        public async Task<CollectionDTO<ParameterDTO>> GetObjects(SieveModel sieveModel, CancellationToken cancellationToken = default)
        {
            var parameters = await parametersQueryService.GetParameters(sieveModel, cancellationToken);
            // The definitions are loaded once per call and shared by every builder, so each DTO's
            // custom fields are resolved against the same set that is returned alongside them.
            var customFieldDefinitions = await GetAllCustomFields(cancellationToken);
            var dtos = parameters
                .Select(parameter =>
                    new ParameterDTOBuilder()
                    .SetBaseData(parameter)
                    .SetDescription(parameter)
                    .SetCustomFields(parameter, customFieldDefinitions)
                    .Build())
                .ToList();
            await glossaryMappedEntriesService.JoinGlossaryEntriesToElements(dtos, SharedObjectTypeEnum.ObjectType.Parameter);

            return new CollectionDTO<ParameterDTO>(dtos, customFieldDefinitions.SelectDTO());
        }

        public Task<int> GetObjectCount(SieveModel sieveModel, CancellationToken cancellationToken = default)
        {
            return parametersQueryService.GetParameterCount(sieveModel, cancellationToken);
        }

        protected override System.Linq.Expressions.Expression<Func<CustomFields, bool>> GetVisibilityPredicate()
        {
             // Only custom fields whose ParameterVisibility equals true pass this filter, which is
             // handed back to the base class.
             return customField => customField.ParameterVisibility == true;
        }
        /// <summary>
        /// Rejects a bad id through CheckingParameters before any query, then loads the parameter
        /// by id. A missing row ends in ObjectNotFoundException naming the id, and a found entity
        /// is returned as the custom field data.
        /// </summary>
        protected override async Task<CustomFieldsData> GetCustomFieldsData(int id, SharedObjectTypeEnum.ObjectType objectType)
        {
            CheckingParameters.CheckIfNonNegativeId(id);
            var parameter = await RepositoryContext.Parameters.FirstOrDefaultAsync(x => x.ParameterId == id);
            if (parameter == null)
            {
                throw new ObjectNotFoundException("Parameter with provided ID (" + id + ") does not exist.");
            }

            return parameter;
        }
    }
}
