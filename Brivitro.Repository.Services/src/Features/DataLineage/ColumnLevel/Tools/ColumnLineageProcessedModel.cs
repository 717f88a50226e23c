/*
 * Identifies an object already handled in column lineage by its id and type string. Equality
 * treats types stored in the same backing table as interchangeable. Equals finds which group
 * (tables, procedures or reports) this object's type belongs to, and then requires the other
 * object to have the same id and a type from that same group. A type in none of the groups
 * compares by id alone.
 */
using System;
using System.Linq;
using Brivitro.Repository.EntityFrameworkModel.Models.Query;
using Brivitro.Repository.Services.Features.DataLineage.ObjectLevel.Tools;
using Brivitro.Shared.Enums;

namespace Brivitro.Repository.Services.Features.DataLineage.ColumnLevel.Tools;

public class ColumnLineageProcessedModel 
{
    public int Id { get; }
    public string ObjectType { get; }

    public ColumnLineageProcessedModel(int id, string objectType)
    {
        Id = id;
        ObjectType = objectType;
    }

    public override bool Equals(object obj)
    {
        var otherObject = obj as ColumnLineageProcessedModel;
        if (otherObject == null)
        {
            return false;
        }
        // Groups are checked in the order tables, procedures, reports; for example, id 4 with a
        // tables-group type against id 4 with a procedures-group type gives false.
        if(SharedObjectTypeEnum.GetTypesStoredInTablesTable().Select(x=>SharedObjectTypeEnum.TypeToString(x)).Contains(ObjectType))
        {
            if (otherObject.Id == Id)
            {
                return SharedObjectTypeEnum.GetTypesStoredInTablesTable().Select(x=>SharedObjectTypeEnum.TypeToString(x)).Contains(otherObject.ObjectType);
            }
            return false;
        }
        else if (SharedObjectTypeEnum.GetTypesStoredInProceduresTable().Select(x => SharedObjectTypeEnum.TypeToString(x)).Contains(ObjectType))
        {
            if (otherObject.Id == Id)
            {
                return SharedObjectTypeEnum.GetTypesStoredInProceduresTable().Select(x => SharedObjectTypeEnum.TypeToString(x)).Contains(otherObject.ObjectType);
            }
            return false;
        }
        else if (SharedObjectTypeEnum.GetTypesStoredInReportsTable().Select(x => SharedObjectTypeEnum.TypeToString(x)).Contains(ObjectType))
        {
            if (otherObject.Id == Id)
            {
                return SharedObjectTypeEnum.GetTypesStoredInReportsTable().Select(x => SharedObjectTypeEnum.TypeToString(x)).Contains(otherObject.ObjectType);
            }
            return false;
        }
        
        // Only this object's type picks the rule, so an unlisted type here matches any object with
        // the same id, even one whose type is in a group.
        return Id == otherObject.Id;
    }
}
