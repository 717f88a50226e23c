/*
 * Exposes the custom fields of one object, identified by id and ObjectType, and the custom field
 * definitions, which can be narrowed by joins, an object id and a report flag.
 */
using Brivitro.Persistence.Features.CustomFields.Models;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.Repository.Services.JoinDefinitions;
using Brivitro.Shared.Enums;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Brivitro.Application.Features.CustomFields.Models;
using static Brivitro.Shared.Enums.SharedObjectTypeEnum;

namespace Brivitro.Repository.Services.Features.CustomFields.Interfaces
{
    public interface IObjectCustomFields
    {
        /// <summary>
        /// hasClassificationViewPermission defaults to false, and this call takes no cancellation
        /// token.
        /// </summary>
        Task<IEnumerable<CustomFieldDTO>> GetCustomFields(
            int id,
            ObjectType objectType, bool hasClassificationViewPermission = false);

        /// <summary>
        /// Every parameter is optional, with join and objectId defaulting to null, so a call with
        /// no arguments is valid.
        /// </summary>
        Task<IEnumerable<CustomFieldDefinitionDTO>> GetCustomFieldsDefinitions(
            CustomFieldDefinitionJoinsEnum.CustomFieldDefinitionJoins[] join = null,
            int? objectId = null, bool isReport = false, CancellationToken cancellationToken = default);
    }
}
