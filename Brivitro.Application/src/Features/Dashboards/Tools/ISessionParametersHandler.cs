/*
 * Supplies, asynchronously, the input parameters taken from the current session for dashboard use.
 */
using Brivitro.Persistence.Features.Widgets;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Brivitro.Application.Features.Dashboards.Tools;
public interface ISessionParametersHandler
{
    Task<IEnumerable<InputParameter>> GetSessionParameters();
}
