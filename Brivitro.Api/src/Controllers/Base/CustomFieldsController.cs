using Brivitro.Repository.Services.Exceptions;
using Brivitro.Repository.Services.Features.CustomFields.Interfaces;
using Brivitro.Repository.Services.Interfaces;
using Brivitro.Repository.Services.Interfaces.Base;
using Brivitro.Shared.Enums;
using Microsoft.AspNetCore.Mvc;

namespace Brivitro.Api.Controllers.Base
{
    /// <summary>
    /// Base of the object controllers (databases, tables, procedures, reports, lookups, areas, domains): holds the
    /// object's read service and write service, maps the object class of the route to its type, and updates one
    /// custom field of an object. Subclasses override UpdateCustomField to put their edit-permission filter on it.
    /// </summary>
    public abstract class CustomFieldsController : Brivitro.Api.Controllers.Api.Base.ControllerBase
    {
        protected CustomFieldsController(IObjectCustomFields service, ICustomFieldsWriteMarkerService writeService)
        {
            Service = service;
            WriteService = writeService;
        }

        protected IObjectCustomFields Service { get; }

        protected ICustomFieldsWriteMarkerService WriteService { get; }

        /// <summary>
        /// Sets the custom field <paramref name="fieldName"/> of object <paramref name="id"/>; answers the
        /// field's new value.
        /// </summary>
        [HttpPost("{id}/put-custom-field")]
        public virtual async Task<IActionResult> UpdateCustomField([FromForm] string fieldName, [FromForm] string value, [FromForm] string objectClass, int id)
        {
            MapToObjectType(objectClass);
            (WriteService as IManyObjectTypeService)?.SetObjectClass(objectClass);
            if (string.IsNullOrWhiteSpace(fieldName))
            {
                throw new BadRequestException("The custom field name is missing.");
            }

            string[] result = WriteService switch
            {
                IWritableDatabaseObjectService writable => await writable.UpdateCustomField(id, fieldName, value),
                IBaseWritableDatabaseObjectService baseWritable => await baseWritable.UpdateCustomField(id, fieldName, value),
                _ => throw new BadRequestException($"Custom fields of {objectClass} can't be changed here.")
            };

            return Ok(result);
        }

        /// <summary>
        /// The object type named by the route's object class; an unknown class is a bad request.
        /// </summary>
        protected SharedObjectTypeEnum.ObjectType MapToObjectType(string objectClass)
        {
            return SharedObjectTypeEnum.StringToType(objectClass)
                ?? throw new BadRequestException($"Unknown object class '{objectClass}'.");
        }
    }
}
