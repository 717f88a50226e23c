namespace Brivitro.Data.Base.Commands.Parameters.Types;

public class RelationForSynchronizationBase : RelationForSynchronizationCore
{
    public RelationForSynchronizationBase()
    {
    }

    /// <summary>
    /// Copies the data fields but not RelationGroupId, so a copy starts with a null group.
    /// </summary>
    public RelationForSynchronizationBase(RelationForSynchronizationBase other) : base(other)
    {
        this.DatabaseId = other.DatabaseId;
        this.SucceedTablesIds = other.SucceedTablesIds;
        this.IsPkFromCurrentDatabase = other.IsPkFromCurrentDatabase;
        this.PkTableDatabaseName = other.PkTableDatabaseName;
        this.PkTableSchema = other.PkTableSchema;
        this.PkTableName = other.PkTableName;
        this.IsFkFromCurrentDatabase = other.IsFkFromCurrentDatabase;
        this.FkTableDatabaseName = other.FkTableDatabaseName;
        this.FkTableSchema = other.FkTableSchema;
        this.FkTableName = other.FkTableName;
    }

    public int DatabaseId { get; set; }
    public string SucceedTablesIds { get; set; }

    public bool IsPkFromCurrentDatabase { get; set; }
    //same properties as below, but with "Pk" prefix
    //these properties could be used only when we can't figure out what is availability of PK table, f.ex. in Oracle synchronization
    public string PkTableDatabaseName { get; set; }
    public string PkTableSchema { get; set; }
    public string PkTableName { get; set; }

    public bool IsFkFromCurrentDatabase { get; set; }

    //same properties as above, but with "Fk" prefix
    public string FkTableDatabaseName { get; set; }
    public string FkTableSchema { get; set; }
    public string FkTableName { get; set; }

    /// <summary>
    /// True when both tables are in the current database, or when the two database names are equal.
    /// Two null names compare equal in C#, so a relation with no database names given also counts
    /// as in-database.
    /// </summary>
    public bool IsInDatabaseRelation
    {
        get
        {
            return
                (this.IsPkFromCurrentDatabase && this.IsFkFromCurrentDatabase)
                ||
                (this.PkTableDatabaseName == this.FkTableDatabaseName);
        }
    }

    public int? RelationGroupId { get; set; }
}
