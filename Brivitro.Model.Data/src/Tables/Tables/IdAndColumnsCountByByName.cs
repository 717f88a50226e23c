/*
 * Holds one result row that pairs a table id with a nullable column count. The reader constructor
 * fills both properties at once through Initialize.
 */
using System.Data.Common;
using Brivitro.Helpers.Extensions;
using Brivitro.Model.Data.Interfaces.Initialization.DbDataReader;

namespace Brivitro.Model.Data.Tables.Tables;

public class IdAndColumnsCountByByName : IInitializable
{
    #region properties

    public int TableId { get; set; }
    public int? Count { get; set; }

    #endregion

    #region constructors

    public IdAndColumnsCountByByName()
    { }

    public IdAndColumnsCountByByName(DbDataReader data)
    {
        Initialize(data);
    }

    #endregion

    #region initialization

    public virtual void Initialize(DbDataReader data)
    {
        TableId = data.Field<int>("table_id");
        // Count is nullable, unlike TableId, so a row without a count can still be represented.
        Count = data.Field<int?>("count");
    }

    #endregion
}
