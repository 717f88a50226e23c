/*
 * Builds a lineage flow response from a flow model by turning its inflow, outflow and processor
 * assets into simple asset responses, each matched against the supplied data sources.
 */
using Brivitro.Application.Common.Builders;
using Brivitro.Application.Features.DataLineage.Queries.GetDataSourceLineageFlowObjects;
using Brivitro.CommonModels.Models.Features.DataSources;
using System.Collections.Generic;
using Brivitro.Repository.EntityFrameworkModel.QueryMappings.Portal;
using DataLineageQueryMappings = Brivitro.Repository.EntityFrameworkModel.QueryMappings.Portal.DataLineageQueryMappings;

namespace Brivitro.Application.Features.DataLineage.Builders
{
    public class GetDataSourceLineageFlowObjectsResponseBuilder
    {
        /// <summary>
        /// Created once per builder, so each Build call fills and returns this same instance rather
        /// than a new one.
        /// </summary>
        private readonly GetDataSourceLineageFlowObjectsResponse response = new GetDataSourceLineageFlowObjectsResponse();
        public GetDataSourceLineageFlowObjectsResponse Build(DataLineageQueryMappings.DataFlowAssetsModel flowModel, ICollection<SimpleDataSourceDTO> dataSources)
        {
            // A null flow model yields the response with Inflow, Outflow and Processor left unset.
            if (flowModel == null)
                return response;

            // The three parts are built the same way, each passing its own asset twice: once as
            // the asset and once to resolve its data source. No data source override is given.
            response.Inflow = new SimpleAssetResponseBuilder()
                .SetAsset(flowModel.InflowAsset)
                .SetDataSource(flowModel.InflowAsset, dataSources, null)
                .Build();
            response.Outflow = new SimpleAssetResponseBuilder()
                .SetAsset(flowModel.OutflowAsset)
                .SetDataSource(flowModel.OutflowAsset, dataSources, null)
                .Build();
            response.Processor = new SimpleAssetResponseBuilder()
                .SetAsset(flowModel.ProcessorAsset)
                .SetDataSource(flowModel.ProcessorAsset, dataSources, null)
                .Build();
            return response;
        }
    }
}
