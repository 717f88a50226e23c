namespace Brivitro.Repository.EntityFrameworkModel.Models
{
    /// <summary>A connection of a user (licences row) to the repository; removing the user deletes its rows.</summary>
    public class UserConnections
    {
        public int ConnectionId { get; set; }
        public int LicenseId { get; set; }
    }
}
