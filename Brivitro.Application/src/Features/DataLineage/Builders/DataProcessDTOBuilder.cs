/*
 * Builds the DataProcessDTO for a lineage process through chained Join calls on one instance,
 * which Build returns. Default copies the id and name, and JoinProcessor wraps the processor asset
 * and its data source through DetailedAssetResponseBuilder. JoinScript takes the process script,
 * or else the asset definition, and copies the highlight coordinates. JoinMetadata and
 * JoinDescription fill the remaining fields from the process. Default, JoinProcessor and
 * JoinScript accept null input, while JoinDescription expects a non-null process.
 */
using Brivitro.Application.Common.Builders;
using Brivitro.Application.Common.Models;
using Brivitro.Application.Features.DataLineage.Creators;
using Brivitro.Application.Features.DataLineage.Models;
using Brivitro.Application.Features.DataLineage.Models.DataSourceLineage;
using Brivitro.CommonModels.Models.Features.DataSources;
using Brivitro.CommonModels.Models.Features.Objects;
using Brivitro.Repository.EntityFrameworkModel.Customization.Interfaces;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.Repository.EntityFrameworkModel.QueryMappings.Portal;

namespace Brivitro.Application.Features.DataLineage.Builders;

public class DataProcessDTOBuilder
{
    private readonly DataProcessDTO dto = new();
    
    public DataProcessDTO Build()
    {
        return dto;
    }

    public DataProcessDTOBuilder Default(DataProcesses? process)
    {
        if (process is null)
        {
            return this;
        }

        dto.ProcessId = process.ProcessId;
        dto.Name = process.Name;
        
        return this;
    }

    // NOTE: appends processor
    public DataProcessDTOBuilder JoinProcessor(AssetWithDefinitionModel asset,
        IEnumerable<SimpleDataSourceDTO> dataSources)
    {
        if (asset is null)
        {
            return this;
        }
        
        // The same asset goes to SetAsset and SetDataSource, and SetDataSource also gets the data
        // source list to resolve the asset against.
        dto.Processor = new DetailedAssetResponseBuilder()
            .SetAsset(asset).SetDataSource(asset, dataSources).Build();
        return this;
    }
    
    public DataProcessDTOBuilder JoinScript(
        DataProcesses? process, 
        AssetWithDefinitionModel asset,
        ITextCoordinators highlightedTextCoordinators = null)
    {
        // A new FlowScriptDTO is always created, so Script is non-null even when neither source
        // has text, and a second call replaces the first.
        dto.Script = new FlowScriptDTO();
        // A whitespace-only script counts as missing; a process script of "  " falls back to the
        // asset definition.
        if (!string.IsNullOrWhiteSpace(process?.Script))
        {
            dto.Script.Script = process.Script;
        }
        else if (!string.IsNullOrWhiteSpace(asset?.Definition))
        {
            dto.Script.Script = asset.Definition;
        }

        // NOTE: when text isn't highlighted both LineFrom and CharFrom 
        // are equal to null.
        if (highlightedTextCoordinators is not null)
        {
            // HighlightLines follows only LineFrom, and missing coordinates become their type's
            // default. For example, LineFrom null with LineTo 7 gives HighlightLines false and
            // LineTo 7.
            dto.Script.HighlightLines = highlightedTextCoordinators.LineFrom.HasValue;
            dto.Script.LineFrom = highlightedTextCoordinators.LineFrom ?? default;
            dto.Script.LineTo = highlightedTextCoordinators.LineTo ?? default;
            dto.Script.CharFrom = highlightedTextCoordinators.CharFrom ?? default;
            dto.Script.CharTo = highlightedTextCoordinators.CharTo ?? default;
        }
        
        return this;
    }

    public DataProcessDTOBuilder JoinMetadata(DataProcesses process)
    {
        dto.Metadata = MetadataDTO.From(process);
        return this;
    }
    
    public DataProcessDTOBuilder JoinDescription(DataProcesses process)
    {
        dto.Description = process.Description;
        return this;
    }
}
