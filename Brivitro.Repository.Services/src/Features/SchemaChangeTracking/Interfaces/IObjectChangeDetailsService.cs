/*
 * Declares asynchronous lookups that return the detail rows of a single change record. There is
 * one method per object kind: table, column, trigger, procedure, parameter and report. Each method
 * takes the id of the change and yields ChangeDetailsRowDTO items.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Brivitro.Repository.Services.Features.SchemaChangeTracking.DTO;

namespace Brivitro.Repository.Services.Features.SchemaChangeTracking.Interfaces
{
    public interface IObjectChangeDetailsService
    {
        Task<IEnumerable<ChangeDetailsRowDTO>> GetTableChangeDetails(int changeId);

        Task<IEnumerable<ChangeDetailsRowDTO>> GetColumnChangeDetails(int changeId);

        Task<IEnumerable<ChangeDetailsRowDTO>> GetTriggerChangeDetails(int changeId);

        Task<IEnumerable<ChangeDetailsRowDTO>> GetProcedureChangeDetails(int changeId);

        Task<IEnumerable<ChangeDetailsRowDTO>> GetParameterChangeDetails(int changeId);

        Task<IEnumerable<ChangeDetailsRowDTO>> GetReportChangeDetails(int changeId);
    }
}
