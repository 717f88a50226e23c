/*
 * Entity recording one schema change to a procedure: id, database, operation, schema, name,
 * description, and current and before values for definition, function type, object type and
 * subtype. UpdateId is nullable here, unlike in ParametersChanges, so a row can exist with no
 * schema update set.
 */
using System;
using System.Collections.Generic;
using Brivitro.Repository.EntityFrameworkModel.Customization.Interfaces;

namespace Brivitro.Repository.EntityFrameworkModel.Models
{
    public class ProceduresChanges : ISCTChange
    {
        public int ProcedureId { get; set; }
        public int? UpdateId { get; set; }
        public int Id { get; set; }
        public string ObjectType { get; set; }
        public int DatabaseId { get; set; }
        public string Operation { get; set; }
        public string Subtype { get; set; }
        public string Schema { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }
        public string Definition { get; set; }
        public string BeforeDefinition { get; set; }
        public string FunctionType { get; set; }
        public string BeforeFunctionType { get; set; }
        public string BeforeObjectType { get; set; }
        public string BeforeSubtype { get; set; }
        public string DescriptionBy { get; set; }
    }
}
