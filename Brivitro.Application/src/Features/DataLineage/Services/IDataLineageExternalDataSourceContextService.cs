/*
 * Adds external data-source context at the edges of a lineage graph: one method for the last
 * outflows, the other for the first inflows. Each takes the flows and a list of context objects
 * and returns only a Task, so any output must travel through the passed lists or other state.
 */
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Brivitro.Application.Features.DataLineage.Models.DataSourceLineage;

namespace Brivitro.Application.Features.DataLineage.Services;

public interface IDataLineageExternalDataSourceContextService
{
    Task AppendExternalOutflowContext(
        IList<DataLineageContextDataFlow> lastOutflows,
        IList<DataLineageDataSourceContext> contextObjects,
        CancellationToken cancellationToken = default
    );

    Task AppendExternalInflowContext(
        IList<DataLineageContextDataFlow> firstInflows,
        IList<DataLineageDataSourceContext> inflowObjects,
        CancellationToken cancellationToken = default
    );
}
