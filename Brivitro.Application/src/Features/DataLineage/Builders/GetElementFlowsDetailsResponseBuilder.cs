/*
 * Assembles the details response for one element flow from a DataColumnsFlows record. Callers
 * chain Default and the Join methods on one builder and then call Build. Each method writes its
 * own part of a single response object. Default and the inflow and outflow joins skip their work
 * on null input. Build returns that same object, so parts not joined stay unset.
 */
using Brivitro.Application.Common.Builders;
using Brivitro.Application.Common.Models;
using Brivitro.Application.Features.DataLineage.Queries.GetElementFlowsDetails;
using Brivitro.CommonModels.Models.Features.DataSources;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.Repository.EntityFrameworkModel.QueryMappings.Portal;
using Brivitro.Shared.Enums;
using System.Collections.Generic;
using System.Linq;

namespace Brivitro.Application.Features.DataLineage.Builders
{
    public class GetElementFlowsDetailsResponseBuilder
    {
        /// <summary>
        /// The flow record passed at construction; Default, JoinCustomFields and JoinMetadata read
        /// from it.
        /// </summary>
        private readonly DataColumnsFlows data;
        private readonly GetElementFlowsDetailsResponse dto = new GetElementFlowsDetailsResponse();

        public GetElementFlowsDetailsResponseBuilder(DataColumnsFlows data)
        {
            this.data = data;
        }

        public GetElementFlowsDetailsResponse Build()
        {
            return dto;
        }

        // Assigns the most common properties
        public GetElementFlowsDetailsResponseBuilder Default()
        {
            // With no flow record, the core fields keep their defaults and the chain can still
            // continue.
            if (data == null)
                return this;

            dto.ElementFlowId = data.DataColumnsFlowId;
            dto.Transformation = data.Transformation;
            dto.IsDirect = data.IsDirect;
            dto.Description = data.Description;
            // A flow counts as manual only when its Source string equals the string form of the
            // USER user type; any other value, including null, gives false.
            dto.IsManual = data.Source == UserTypeEnum.TypeToString(UserTypeEnum.UserType.USER);
            return this;
        }

        public GetElementFlowsDetailsResponseBuilder JoinCustomFields(IEnumerable<Brivitro.Repository.EntityFrameworkModel.Models.CustomFields> definitions)
        {
            // Pairs the custom field definitions with this flow record and stores the result as an
            // array.
            dto.CustomFields = new Application.Features.CustomFields.Builders.CustomFieldDTOCollectionBuilder().Build(definitions, data).ToArray();
            return this;
        }

        public GetElementFlowsDetailsResponseBuilder JoinMetadata()
        {
            dto.Metadata = MetadataDTO.From(data);
            return this;
        }

        public GetElementFlowsDetailsResponseBuilder JoinProcess(
            DataColumnsFlows elementFlow, AssetWithDefinitionModel processorModel, IEnumerable<SimpleDataSourceDTO> dataSources)
        {
            // The process comes from the given element flow's inflow. It is null if the flow, its
            // inflow or the process is missing, and the process builder still receives the
            // processor model and data sources.
            var processModel = elementFlow?.Inflow?.Process;
            dto.Process = new DataProcessDTOBuilder()
                .Default(processModel)
                .JoinProcessor(processorModel, dataSources)
                .JoinScript(processModel, processorModel, elementFlow)
                .Build();
            return this;
        }

        public GetElementFlowsDetailsResponseBuilder JoinInflow(BaseAssetModel inflowElementModel,
            BaseAssetModel inflowParentModel, IEnumerable<SimpleDataSourceDTO> dataSources)
        {
            // A missing inflow element leaves Inflow unset, even when a parent model is supplied.
            if (inflowElementModel == null)
                return this;

            // Unlike the flow-objects builder, this uses the detailed asset builder, which also
            // records the parent asset.
            dto.Inflow = new DetailedAssetResponseBuilder()
                .SetAsset(inflowElementModel)
                .SetParentAsset(inflowParentModel)
                .SetDataSource(inflowElementModel, dataSources, null)
                .Build();
            return this;
        }

        public GetElementFlowsDetailsResponseBuilder JoinOutflow(BaseAssetModel outflowElementModel,
            BaseAssetModel outflowParentModel, IEnumerable<SimpleDataSourceDTO> dataSources)
        {
            // A missing outflow element leaves Outflow unset, even when a parent model is
            // supplied.
            if (outflowElementModel == null)
                return this;

            dto.Outflow = new DetailedAssetResponseBuilder()
                .SetAsset(outflowElementModel)
                .SetParentAsset(outflowParentModel)
                .SetDataSource(outflowElementModel, dataSources, null)
                .Build();
            return this;
        }
    }
}
