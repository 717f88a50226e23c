/*
 * Declares database write operations. It combines the writable database object and custom field
 * write contracts with a rename that returns a string.
 */
using System.Threading.Tasks;
using Brivitro.Repository.Services.Features.Metadata;
using Brivitro.Repository.Services.Features.CustomFields.Interfaces;
using Brivitro.Repository.Services.Interfaces.Base;

namespace Brivitro.Repository.Services.Features.Databases.Interfaces
{
    public interface IBaseDatabasesWriteService : IWritableDatabaseObjectService, ICustomFieldsWriteMarkerService
    {
		Task<string> UpdateName(int id, string name);
    }
}
