/*
 * Builds the DTO for one container row and the permission rows given on it. It copies the
 * container's id, class, title and type, and turns each permission row into a PermissionDTO.
 */
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.Repository.Services.Features.Permissions.DTO;

namespace Brivitro.Repository.Services.Features.Permissions.Builders
{
    public class ObjectPermissionDTOBuilder
    {
        /// <summary>
        /// One container with the grants given on it.
        /// </summary>
        public ObjectPermissionsDTO Build(Brivitro.Repository.EntityFrameworkModel.Models.Databases database, IEnumerable<Brivitro.Repository.EntityFrameworkModel.Models.Permissions> permissions)
        {
            // ToList reads the permissions sequence once, here, so the DTO holds a fixed list and
            // not a deferred query.
            return new ObjectPermissionsDTO
            {
                Id = database.DatabaseId,
                Class = database.Class,
                Title = database.Title,
                Type = database.Type,
                Permissions = permissions.Select(x => new PermissionDTO(x)).ToList()
            };
        }
    }
}
