/*
 * Builder marked obsolete in favour of ProcedureEntityDTOBuilder that fills a ProcedureEntityDTO
 * through the steps inherited from BaseDatabaseObjectDTOBuilder. Build starts with the default
 * fields, then joins database, description, description source, metadata and custom fields in one
 * fixed chain.
 */
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.Repository.Services.JoinDefinitions.Base;
using Brivitro.Repository.Services.Features.DatabaseObjects.Procedures.DTO;
using System;
using System.Collections.Generic;
using Brivitro.Repository.Services.Features.DatabaseObjects.BaseDatabaseObject.Builders;

namespace Brivitro.Repository.Services.Features.DatabaseObjects.Procedures.Builders;

using Procedures = Brivitro.Repository.EntityFrameworkModel.Models.Procedures;
using CustomFields = Brivitro.Repository.EntityFrameworkModel.Models.CustomFields;

[Obsolete("Do not use. Use ProcedureEntityDTOBuilder")]
public class ProcedureFunctionDTOBuilder : BaseDatabaseObjectDTOBuilder<ProcedureEntityDTO>
{
    private readonly JoinMethods.ScriptJoinMethod scriptJoin;

    public ProcedureFunctionDTOBuilder() : base() 
    { 
        scriptJoin = new JoinMethods.ScriptJoinMethod();
    }

    public virtual ProcedureEntityDTO Build(Procedures data, bool showSchema,
        IEnumerable<CustomFields> definitions = null,
        ProceduresFunctionsJoinsEnum.ProceduresFunctionsJoins[] join = null, 
        bool hasSourceConnectionViewPermission = false)
    {
        // A fresh result on each call lets one builder instance serve several procedures without
        // carrying fields over.
        this.result = new ProcedureEntityDTO();
        // The join array and the source connection permission flag are passed on to the inherited
        // steps unchanged.
        this.Default(data, showSchema, hasSourceConnectionViewPermission)
            .JoinDatabase(data, join, hasSourceConnectionViewPermission)
            .JoinDescription(data, join)
            .JoinDescriptionSource(data, join)
            .JoinMetadata(data, join)
            .JoinCustomFields(data, definitions);

        return this.result;
    }
}
