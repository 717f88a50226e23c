/*
 * Plain holder for one procedure parameter: name, data type, owning database, procedure and
 * schema, position and mode.
 */
namespace Brivitro.Model.Data.AzureDataFactory
{
    public class AdfParameter
    {
        public string Name { get; set; }
        public string Datatype { get; set; }
        public string DatabaseName { get; set; }
        public string ProcedureName { get; set; }
        public string ProcedureSchema { get; set; }
        public int Position { get; set; }
        public string ParameterMode { get; set; }
    }
}
