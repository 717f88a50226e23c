/*
 * Extends the base validation contract with validation of a set of group ids.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Brivitro.Repository.Services.Interfaces.Validation;

namespace Brivitro.Repository.Services.Features.Permissions.Groups.Interfaces;

public interface IGroupsValidationService : IBaseValidationService
{
    Task Validate(IEnumerable<int> groupIds);
}
