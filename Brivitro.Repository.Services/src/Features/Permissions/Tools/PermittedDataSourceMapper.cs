/*
 * Builds the list of permitted data sources. For each container it picks an optional DBMS entry
 * and dashboard type from the container's class, then attaches the permissions that apply to it.
 * Permissions are matched in memory against each container, so one repository-wide permission
 * shows up under every container.
 */
using Brivitro.Persistence.Common.Models;
using Brivitro.Repository.Services.Features.Permissions.DTO;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.Application.Common.Tools;
using Brivitro.Shared.Enums;

namespace Brivitro.Repository.Services.Features.Permissions.Tools
{
    public class PermittedDataSourceMapper
    {
        public IEnumerable<PermittedDataSourceDTO> Map(IEnumerable<Brivitro.Repository.EntityFrameworkModel.Models.Permissions> permissions, IEnumerable<ContainerPermissionsDTO> dataSources)
        {
            var result = new List<PermittedDataSourceDTO>();

            foreach (var dataSource in dataSources)
            {
                ValueNameDTO dbms = null;
                string dashboardType = null;

                // Database and reporting containers resolve their DBMS from the container Type;
                // any other class leaves dbms null unless the next branch applies.
                if (dataSource.Class.Equals(SharedDatabaseClassEnum.TypeToString(Shared.Enums.SharedDatabaseClassEnum.DatabaseClass.Database)) ||
                    dataSource.Class.Equals(SharedDatabaseClassEnum.TypeToString(Shared.Enums.SharedDatabaseClassEnum.DatabaseClass.Reporting)))
                {
                    dbms = DbmsService.GetDbms(dataSource.Type);
                }

                // Portal dashboards and datasets instead resolve the DBMS entry from their Class
                // and keep Type as the dashboard type.
                if (dataSource.Class.Equals(SharedObjectTypeEnum.TypeToString(Shared.Enums.SharedObjectTypeEnum.ObjectType.PortalDashboard)) ||
                dataSource.Class.Equals(SharedObjectTypeEnum.TypeToString(Shared.Enums.SharedObjectTypeEnum.ObjectType.PortalDashboardDataset)))
                {
                    dbms = DbmsService.GetDbms(dataSource.Class);
                    dashboardType = dataSource.Type;
                }

                var userPermissions = GetContextPermissionDTOs(dataSource, permissions);
                result.Add(new PermittedDataSourceDTO(dataSource.ContainerId, dataSource.Class, dataSource.Title, dbms, dashboardType, userPermissions));
            }


            return result;
        }

        private static IEnumerable<PermissionDTO> GetContextPermissionDTOs(ContainerPermissionsDTO dataSource, IEnumerable<Brivitro.Repository.EntityFrameworkModel.Models.Permissions> permissions)
        {
            // A repository-wide grant has no DatabaseId; a container grant must match both the
            // container id and its class, so container 3 of class DATABASE does not match a
            // REPORTING row with DatabaseId 3.
            Func<Brivitro.Repository.EntityFrameworkModel.Models.Permissions, bool> isRepositoryPermission = p => !p.DatabaseId.HasValue && p.ObjectType == "REPOSITORY";
            Func<Brivitro.Repository.EntityFrameworkModel.Models.Permissions, bool> isContainerPermission = p =>
                    p.DatabaseId == dataSource.ContainerId && p.ObjectType == dataSource.Class;

            return permissions.Where(x => isRepositoryPermission(x) || isContainerPermission(x)).Select(x => new PermissionDTO(x));
        }
    }
}
