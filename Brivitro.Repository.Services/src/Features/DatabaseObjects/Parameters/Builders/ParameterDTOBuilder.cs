/*
 * Builds a ParameterDTO step by step from a parameter entity, its custom field definitions and its
 * parent procedure or report. Callers create a builder, chain the Set methods they need and call
 * Build. Each Set method fills its own properties on one shared DTO, and each leaves it unchanged
 * when its input is null.
 */
using Brivitro.Application.Common.Models;
using Brivitro.Application.Common.Tools;
using Brivitro.Application.Features.CustomFields.Models;
using Brivitro.CommonModels.Models.DataSources;
using Brivitro.Repository.EntityFrameworkModel.Customization;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.Repository.Services.Builders;
using Brivitro.Repository.Services.Features.DatabaseObjects.Parameters.DTO;
using Brivitro.Repository.Services.Features.DatabaseObjects.Procedures.Builders;
using Brivitro.Repository.Services.Features.ReportingObjects.Builders;
using Brivitro.Repository.Services.JoinMethods;
using Brivitro.Shared.Enums;
using System.Collections.Generic;

namespace Brivitro.Repository.Services.Features.DatabaseObjects.Parameters.Builders;

using Parameters = Brivitro.Repository.EntityFrameworkModel.Models.Parameters;
using Procedures = Brivitro.Repository.EntityFrameworkModel.Models.Procedures;
using Reports = Brivitro.Repository.EntityFrameworkModel.Models.Reports;
using CustomFields = Brivitro.Repository.EntityFrameworkModel.Models.CustomFields;

public class ParameterDTOBuilder
{
    /// <summary>
    /// One DTO per builder; Build returns this same instance, so a Set call after Build still
    /// changes the returned object.
    /// </summary>
    readonly ParameterDTO dto = new ParameterDTO();

    public ParameterDTO Build()
    {
        return dto;
    }
    
    public ParameterDTOBuilder SetBaseData(Parameters data)
    {
        if (data == null)
        {
            return this;
        }

        dto.Id = data.ParameterId;
        // The procedure id wins over the report id, and -1 marks neither: ProcedureId null with
        // ReportId 7 gives 7, and both null gives -1.
        dto.ParentObjectId = data.ProcedureId ?? data.ReportId ?? -1;
        dto.OrdinalPosition = data.OrdinalPosition;
        dto.ParameterMode = data.ParameterMode;
        // The class is always the parameter object type, not read from the entity.
        dto.Class = ClassService.GetClass(SharedObjectTypeEnum.TypeToString(SharedObjectTypeEnum.ObjectType.Parameter));
        dto.Name = data.Name;
        // DisplayName is the raw name, with no schema or title added.
        dto.DisplayName = data.Name;
        dto.Datatype = data.Datatype;
        dto.DataLength = data.DataLength;
        dto.Status = data.Status;
        dto.Source = SourceService.GetSource(data.Source);

        return this;
    }

    public ParameterDTOBuilder SetMetadata(Parameters data)
    {
        if (data == null)
        {
            return this;
        }

        dto.Metadata = MetadataDTO.From(data);

        return this;
    }

    public ParameterDTOBuilder SetDescription(Parameters data)
    {
        if (data == null)
        {
            return this;
        }
        
        // Only the plain description is joined, with condition true so it is always applied.
        dto.Description = new DescriptionDTOBuilder()
            .JoinDescriptionPlain(data.Description, condition: true)
            .Description;

        return this;
    }

    public ParameterDTOBuilder SetDescriptionSource(Parameters data)
    {
        if (data == null)
        {
            return this;
        }
        
        dto.DescriptionSource = new PlainDescriptionDTOBuilder()
            .JoinPlainDescription(data.DescriptionSource, condition: true)
            .PlainDescription;

        return this;
    }

    /// <param name="definitions">definitions of custom fields</param>
    public ParameterDTOBuilder SetCustomFields(Parameters data, IEnumerable<CustomFields> definitions)
    {
        if (data == null)
        {
            return this;
        }

        // The parameter's custom field values are joined against the given definitions.
        dto.CustomFields = new CustomFieldJoinMethod().JoinCustomFields(definitions, data);

        return this;
    }

    public ParameterDTOBuilder SetParentObject(Procedures parentProcedure, Reports parentReport, IEnumerable<SimpleDataSourceModel> dataSources)
    {
        // A procedure parent takes precedence; a report is used only when the procedure is null,
        // and with both null ParentObject keeps its previous value. Either way the parent gets its
        // base data and database from the same data source list.
        if (parentProcedure != null)
        {
            dto.ParentObject = new ProcedureEntityDTOBuilder()
                .SetBaseData(parentProcedure, dataSources)
                .SetDatabase(parentProcedure.DatabaseId, dataSources)
                .Build();
        }
        else if (parentReport != null)
        {
            dto.ParentObject = new ReportDTOBuilder()
                .SetBaseData(parentReport, dataSources)
                .SetDatabase(parentReport.DatabaseId, dataSources)
                .Build();
        }

        return this;
    }
}
