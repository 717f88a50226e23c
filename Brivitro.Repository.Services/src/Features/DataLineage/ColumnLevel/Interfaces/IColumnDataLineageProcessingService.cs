/*
 * Turns raw column lineage query results into diagram parts: links, nodes, groups and columns.
 * Each method takes a processed model of the context object along with the result rows, and only
 * GetNodes also takes a second processed model for the database. The methods are synchronous and
 * work on the data passed in rather than loading it.
 */
using Brivitro.Repository.EntityFrameworkModel.QueryMappings;
using Brivitro.Repository.Services.Features.DataLineage.ColumnLevel.DTO;
using Brivitro.Repository.Services.Features.DataLineage.ColumnLevel.Tools;
using System.Collections.Generic;

namespace Brivitro.Repository.Services.Features.DataLineage.ColumnLevel.Interfaces;
public interface IColumnDataLineageProcessingService
{
    IEnumerable<ColumnDataLineageLinkDTO> GetLinks(
        ColumnLineageProcessedModel processedObject,
        IEnumerable<ColumnDataLineageResult> data);
    IEnumerable<ColumnDataLineageNodeDTO> GetNodes(ColumnLineageProcessedModel processedObject, ColumnLineageProcessedModel processedDatabase, IEnumerable<ColumnDataLineageResult> data);
    IEnumerable<ColumnDataLineageNodeDTO> GetGroups(ColumnLineageProcessedModel processedObject, IEnumerable<ColumnDataLineageResult> data);
    IEnumerable<DataLineageColumnDTO> GetColumns(ColumnLineageProcessedModel processedObject, IEnumerable<ColumnDataLineageResult> data);
}
