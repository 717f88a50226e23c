/*
 * Builds a relation whose primary and foreign key sides use the extended table record, reading
 * both sides from the same reader row by prefix.
 */
using System.Data.Common;
using Brivitro.Model.Data.Common.CustomFields;
using Brivitro.Model.Data.Common.Interfaces;
using Brivitro.Model.Data.Interfaces.Initialization.DbDataReader;
using Brivitro.Helpers.Extensions;

namespace Brivitro.Model.Data.Tables.Relations
{
    public abstract class RelationBaseDataObjectWithExtendedTables : RelationBaseDataObject
    {
        public ExtendedRelationTableObject PkTableObject { get; set; }
        public ExtendedRelationTableObject FkTableObject { get; set; }

        public override void Initialize(DbDataReader data)
        {
            PkTableObject = new ExtendedRelationTableObject();
            FkTableObject = new ExtendedRelationTableObject();

            // The "pk" and "fk" prefixes pick each side's columns out of the same row, such as
            // pk_subtype and fk_subtype.
            PkTableObject.Initialize("pk", data);
            FkTableObject.Initialize("fk", data);

            base.Initialize(data);
        }
    }
}
