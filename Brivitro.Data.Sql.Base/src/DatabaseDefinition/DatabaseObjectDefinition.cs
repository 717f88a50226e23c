/*
 * Pairs a database object's name with the name of its id column, and both are set once at
 * construction, since their setters are private.
 */
namespace Brivitro.Data.Sql.Base.DatabaseDefinition
{
    public class DatabaseObjectDefinition
    {
        public DatabaseObjectDefinition(string objectName, string idColumnName)
        {
            ObjectName = objectName;
            IdColumnName = idColumnName;
        }

        public string ObjectName { get; private set; }
        public string IdColumnName { get; private set; }
    }
}
