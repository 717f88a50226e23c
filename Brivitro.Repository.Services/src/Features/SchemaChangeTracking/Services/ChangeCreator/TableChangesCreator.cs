/*
 * Turns recorded table, trigger and column change rows into one flat list of ObjectChangeDTO
 * items, linked into a hierarchy through key and parentKey. GetChanges first builds the child rows
 * via GetMinorChanges. It then maps each table row and sets hasChildNodes when any child's
 * ParentObjectId equals that table's TableId. Keys carry a kind prefix, T_, TR_ or C_, so a table
 * and a column with the same numeric id still get distinct keys. No state is kept between calls.
 */
using Brivitro.Application.Common.Tools;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.Repository.Services.Features.SchemaChangeTracking.DTO;
using Brivitro.Repository.Services.Features.SchemaChangeTracking.Interfaces.ChangeCreator;
using Brivitro.Repository.Services.Tools;
using System.Collections.Generic;
using System.Linq;

namespace Brivitro.Repository.Services.Features.SchemaChangeTracking.Services.ChangeCreator
{
    /// <summary>
    /// Has no fields, so every call works only on the sequences passed in.
    /// </summary>
    public class TableChangesCreator: ITableChangesCreator
    {
        /// <summary>
        /// Table changes come first and their trigger and column changes follow, so each parent row
        /// precedes its children in the flat list.
        /// </summary>
        public IEnumerable<ObjectChangeDTO> GetChanges(IEnumerable<TablesChanges> tableChanges, IEnumerable<TriggersChanges> triggersChanges, IEnumerable<ColumnsChanges> columnsChanges)
        {
            // The result is a lazy query and is scanned once per table for the child check, so
            // large inputs cost tables times children.
            var minorChanges = GetMinorChanges(triggersChanges, columnsChanges);
            // Table rows always pass true for showing the schema and an empty title, whatever a
            // data source would choose, and leave parentKey unset. A table with TableId 7 gets key
            // T_7, and its trigger and column rows point back with parentKey T_7. A child whose
            // TableId matches no table row still appears in the list, with a parentKey that no row
            // carries.
            return tableChanges.Select(x => new ObjectChangeDTO(
                            id: x.Id,
                            displayName: DisplayNameHelper.GetDisplayName(x.Schema, x.Name, string.Empty, true),
                            operation: x.Operation,
                            objectClass: ClassService.GetClass(x.ObjectType),
                            type: TypeService.GetType(x.ObjectType, objectSubType: x.Subtype),
                            description: x.Description,
                            objectId: x.TableId,
                            key: $"T_{x.TableId}",
                            hasChildNodes: minorChanges.Count(y => y.ParentObjectId == x.TableId) > 0
                        )).Concat(minorChanges);
        }

        /// <summary>
        /// Builds child rows for triggers and columns; these never have child nodes themselves.
        /// </summary>
        IEnumerable<ObjectChangeDTO> GetMinorChanges(IEnumerable<TriggersChanges> triggersChanges, IEnumerable<ColumnsChanges> columnsChanges)
        {
            // Trigger rows pass Type as both object type and subtype, and show the bare trigger
            // name with no schema.
            IEnumerable<ObjectChangeDTO> triggers = triggersChanges.Select(x => new ObjectChangeDTO(
                            id: x.Id,
                            displayName: x.Name,
                            operation: x.Operation,
                            objectClass: ClassService.GetClass(x.Type),
                            type: TypeService.GetType(x.Type, objectSubType: x.Type),
                            description: x.Description,
                            objectId: x.TriggerId,
                            key: $"TR_{x.TriggerId}",
                            parentKey: $"T_{x.TableId}",
                            parentObjectId: x.TableId,
                            hasChildNodes: false
                        ));
            // Columns use the fixed COLUMN class with ItemType as subtype and also carry Path as
            // pathName. For example, ColumnId 12 on table 7 gives key C_12 and parentKey T_7.
            IEnumerable<ObjectChangeDTO> columns = columnsChanges.Select(x => new ObjectChangeDTO(
                            id: x.Id,
                            displayName: x.ColumnName,
                            pathName: x.Path,
                            operation: x.Operation,
                            objectClass: ClassService.GetClass("COLUMN"),
                            type: TypeService.GetType("COLUMN", objectSubType: x.ItemType),
                            description: x.Description,
                            objectId: x.ColumnId,
                            key: $"C_{x.ColumnId}",
                            parentKey: $"T_{x.TableId}",
                            parentObjectId: x.TableId,
                            hasChildNodes: false
                        ));

            // Triggers are listed before columns.
            return triggers.Concat(columns);
        }
    }
}
