/*
 * Holds one procedure parameter. The constructor's `name` argument becomes `ProcedureName`, and
 * `parameterName` becomes `Name`. `DatabaseName`, `DataLength` and `Description` stay null until
 * assigned.
 */
namespace Brivitro.Model.Data.Neo4j
{
    public class Neo4jParameter
    {
        public Neo4jParameter(string name, string parameterName, string procedureSchema, string type, string mode, int position)
        {
            ProcedureName = name;
            Name = parameterName;
            ProcedureSchema = procedureSchema;
            Datatype = type;
            ParameterMode = mode;
            Position = position;
        }

        public string DatabaseName { get; set; }
        public string ProcedureName { get; set; }
        public string ProcedureSchema { get; set; }
        public string Name { get; set; }
        public int Position { get; set; }
        public string ParameterMode { get; set; }
        public string Datatype { get; set; }
        public string DataLength { get; set; }
        public string Description { get; set; }
    }
}
