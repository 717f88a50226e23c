/*
 * Applies single-property edits (custom field, HTML or plain description, AI description, title)
 * to an object the caller has already loaded, then returns the value as it ended up on that
 * object. Each public method first runs the base class Validate on the id, object and type, then
 * hands the write to a narrower service: CustomFieldsWriteService, a description writer picked by
 * DescriptionWriteServiceFactory from the object class, or TitleWriteService. Custom field edits
 * on user-type fields also send a notification command through MediatR.
 */
using Brivitro.Application.Features.CustomFields.Commands.UserAssignedNotification;
using Brivitro.Application.Features.CustomFields.Extensions;
using Brivitro.Persistence.Common.Models;
using Brivitro.Repository.EntityFrameworkModel.Context;
using Brivitro.Repository.EntityFrameworkModel.Customization;
using Brivitro.Repository.EntityFrameworkModel.Customization.Interfaces;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.Repository.Services.Features.AI.DTO;
using Brivitro.Repository.Services.Interfaces;
using Brivitro.Repository.Services.Services;
using Brivitro.Repository.Services.SqlServer.Factories;
using static Brivitro.Shared.Enums.CustomFieldTypeEnum;
using MediatR;
using Microsoft.EntityFrameworkCore;
using System;
using System.Linq;
using System.Threading.Tasks;

namespace Brivitro.Repository.Services.SqlServer.Services.WriteServices
{
    public class DatabaseObjectWriteService : BaseWriteService, IDatabaseObjectWriteService
    {
        private TitleWriteService titleWriteService;
        private CustomFieldsWriteService customFieldsWriteService;
        private readonly IMediator _mediator;
        public DatabaseObjectWriteService(RepositoryDbContext repositoryContext,
            TitleWriteService titleWriteService,
            CustomFieldsWriteService customFieldsWriteService,
            IMediator mediator)
            : base(repositoryContext)
        {
            this.titleWriteService = titleWriteService;
            this.customFieldsWriteService = customFieldsWriteService;
            _mediator = mediator;
        }

        public async Task<string[]> UpdateCustomField(int id, string fieldName, string value, CustomFieldsData objectToUpdate, string objectType)
        {
            // The definition is looked up by FieldName before validation runs; it is passed to the
            // field service, read again for its Type to decide on the notification, and used to
            // interpret the value on read-back.
            var definition = await RepositoryContext.CustomFields.FirstOrDefaultAsync(x => x.FieldName.Equals(fieldName));
            Validate(id, objectToUpdate, objectType);

            await customFieldsWriteService.UpdateCustomField(definition, objectToUpdate, fieldName, value, objectType, id);

            // Only fields whose definition Type equals the string form of CustomFieldType.User
            // send the notification; other types go straight to the read-back.
            if (definition.Type == TypeToString(CustomFieldType.User))
            {
                // The Send task is discarded rather than awaited, so this method returns without
                // waiting for the notification to finish.
                _ = _mediator.Send(new UserAssignedNotificationCommand
                {
                    ObjectType = objectType,
                    ObjectId = id,
                    FieldName = fieldName,
                    Value = value
                });
            }

            // The result is read back from the updated object instead of echoing value, so callers
            // get the field as stored, converted to strings through the definition.
            return objectToUpdate.GetField(fieldName).GetCustomFieldValue(definition);
        }

        public async Task<string> UpdateDescription(int id, string description, IBaseDescription objectToUpdate, string objectClass)
        {
            Validate(id, objectToUpdate, objectClass);

            // The factory chooses the description writer from objectClass and builds it on this
            // service's RepositoryContext, so that writer saves through the same context as this
            // service.
            var updateService = DescriptionWriteServiceFactory.Get(objectClass, RepositoryContext);

            await updateService.UpdateDescription(objectToUpdate, description);
            // Returns the Description now on the object, which the chosen writer may have altered,
            // such as the HTML writer decoding it.
            return objectToUpdate.Description;
        }

        public async Task<string> UpdateAiDescription(int id, string description, IBaseAiProperties objectToUpdate, GeneratedByAIEngineDTO generatedByAIEngine, string objectClass)
        {
            Validate(id, objectToUpdate, objectClass);

            var updateService = DescriptionWriteServiceFactory.Get(objectClass, RepositoryContext);

            await updateService.UpdateAiDescription(objectToUpdate, description, generatedByAIEngine);
            return objectToUpdate.DescriptionAi;
        }

        public async Task<string> UpdateTitle(int id, string title, ITitle objectToUpdate, string objectClass)
        {
            Validate(id, objectToUpdate, objectClass);

            await titleWriteService.UpdateTitle(objectToUpdate, title);
            return objectToUpdate.Title;
        }
    }
}
