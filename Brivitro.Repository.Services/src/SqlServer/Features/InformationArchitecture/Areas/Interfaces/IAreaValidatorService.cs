/*
 * Declares asynchronous validation of an AreaCreateDTO. The returned Task carries no value, so any
 * failure has to surface through the task itself.
 */
using Brivitro.Repository.Services.Features.Areas.Models.DTO;
using System.Threading;
using System.Threading.Tasks;

namespace Brivitro.Repository.Services.SqlServer.Features.InformationArchitecture.Areas.Interfaces
{
    public interface IAreaValidatorService
    {
        Task ValidateCreateInputAsync(AreaCreateDTO areaCreateDTO, CancellationToken cancellationToken);
    }
}
