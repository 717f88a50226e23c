/*
 * Converts DATA_FLOW rows into directed links whose ends are keys from
 * DataLineageKeyCreator.GetKey on a name and an object id. Each flow is matched to the first
 * PROCESSOR row in results with the same ProcessId; IN flows link the flow to the processor, and
 * OUT flows link the processor to the flow.
 */
using Brivitro.Application.Features.DataLineage.Creators;
using Brivitro.Repository.EntityFrameworkModel.Models.Query;
using Brivitro.Repository.Services.Features.DataLineage.ObjectLevel.DTO;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Brivitro.Repository.Services.Features.DataLineage.ObjectLevel.Tools
{
    public static class DataLineageLinksBuilder
    {
        public static IEnumerable<DataLineageLinkDTO> GetLinksOut(List<DataLineageDiagramDataResult> results, IEnumerable<DataLineageDiagramDataResult> dataFlowsOut)
        {
            List<DataLineageLinkDTO> links = new();

            foreach (var dataFlow in dataFlowsOut)
            {
                DataLineageDiagramDataResult processor = results.FirstOrDefault(x => x.ProcessId == dataFlow.ProcessId && x.Type.Equals("PROCESSOR"));

                // The first OUT flow without a matching processor ends the loop and returns only
                // the links built so far, whereas GetLinksIn skips such a flow and goes on.
                if (processor == null)
                {
                    return links;
                }

                links.Add(new(DataLineageKeyCreator.GetKey(processor.Name, processor.ObjectId), DataLineageKeyCreator.GetKey(dataFlow.Name, dataFlow.ObjectId)));
            }

            return links;
        }

        public static IEnumerable<DataLineageLinkDTO> GetLinksIn(List<DataLineageDiagramDataResult> results, IEnumerable<DataLineageDiagramDataResult> dataFlowsIn)
        {
            List<DataLineageLinkDTO> links = new();

            foreach (var dataFlow in dataFlowsIn)
            {
                DataLineageDiagramDataResult processor = results.FirstOrDefault(x => x.ProcessId == dataFlow.ProcessId && x.Type.Equals("PROCESSOR"));
                // A flow whose process has no PROCESSOR row gives no link, and the loop continues
                // with the next flow.
                if (processor != null)
                {
                    links.Add(new(DataLineageKeyCreator.GetKey(dataFlow.Name, dataFlow.ObjectId), DataLineageKeyCreator.GetKey(processor.Name, processor.ObjectId)));
                }
            }

            return links;
        }
    }
}
