using Brivitro.Persistence.Common.Models;

namespace Brivitro.Repository.Services.Features.Permissions.DTO
{
    /// <summary>
    /// A data source with the grants that apply to it for one user or group.
    /// </summary>
    public class PermittedDataSourceDTO
    {
        public int? Id { get; set; }
        public string Class { get; set; }
        public string Title { get; set; }
        public ValueNameDTO Dbms { get; set; }
        public string DashboardType { get; set; }
        public IEnumerable<PermissionDTO> Permissions { get; set; }

        public PermittedDataSourceDTO(int? id, string @class, string title, ValueNameDTO dbms, string dashboardType, IEnumerable<PermissionDTO> permissions)
        {
            Id = id;
            Class = @class;
            Title = title;
            Dbms = dbms;
            DashboardType = dashboardType;
            Permissions = permissions;
        }
    }
}
