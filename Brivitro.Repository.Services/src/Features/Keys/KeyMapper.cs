/*
 * Copies user input from a create DTO onto a unique-constraint entity, with the parent object id
 * stored as the entity's TableId.
 */
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.Repository.Services.Features.Keys.DTO;
using Brivitro.Shared.Enums;

namespace Brivitro.Repository.Services.Features.Keys
{
    public static class KeyMapper
    {
        public static void MapKey(KeyCreateDTO createDTO, UniqueConstraints key)
        {
            key.Description = createDTO.Description;
            key.TableId = createDTO.ParentDatabaseObjectId;
            key.Name = createDTO.Name;
            key.PrimaryKey = createDTO.IsPrimaryKey;
            // Source and Status are never read from the DTO: every mapped key is stamped with the
            // USER source and the Actual status strings.
            key.Source =
                UserTypeEnum.TypeToString(UserTypeEnum.UserType.USER);
            key.Status =
                ObjectStatusEnum.StatusToShortString(ObjectStatusEnum.ObjectStatus.Actual);
        }
    }
}
