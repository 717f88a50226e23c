/*
 * Takes a query string and asynchronously returns it with dynamic fields applied.
 */
using System.Threading.Tasks;
using Brivitro.Persistence.Features.Widgets;

namespace Brivitro.Application.Features.Dashboards.Tools;
public interface IDashboardsDynamicFieldsService
{
    Task<string> ApplyFields(string query);
}
