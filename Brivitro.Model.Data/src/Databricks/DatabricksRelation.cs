namespace Brivitro.Model.Data.Databricks
{
    /// <summary>
    /// Represents a foreign key relationship in Databricks information schema.
    /// </summary>
    public class DatabricksRelation
    {
        /// <summary>
        /// Gets or sets the name of the constraint.
        /// </summary>
        public string Name { get; set; }
        
        /// <summary>
        /// Gets or sets the catalog name of the table containing the foreign key.
        /// </summary>
        public string FkTableCatalogName { get; set; }
        
        /// <summary>
        /// Gets or sets the schema name of the table containing the foreign key.
        /// </summary>
        public string FkTableSchema { get; set; }
        
        /// <summary>
        /// Gets or sets the name of the table containing the foreign key.
        /// </summary>
        public string FkTableName { get; set; }
        
        /// <summary>
        /// Gets or sets the name of the column that forms the foreign key relationship.
        /// </summary>
        public string FkColumn { get; set; }
        
        /// <summary>
        /// Gets or sets the catalog name of the table being referenced by the foreign key.
        /// </summary>
        public string RefTableCatalogName { get; set; }
        
        /// <summary>
        /// Gets or sets the schema name of the table being referenced by the foreign key.
        /// </summary>
        public string RefTableSchema { get; set; }
        
        /// <summary>
        /// Gets or sets the name of the table being referenced by the foreign key.
        /// </summary>
        public string RefTableName { get; set; }
        
        /// <summary>
        /// Gets or sets the name of the referenced column that this foreign key points to.
        /// </summary>
        public string RefColumn { get; set; }
    } 
}
