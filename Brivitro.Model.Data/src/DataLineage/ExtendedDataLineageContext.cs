/*
 * Groups TableObject lists under integer keys next to a list of documentation objects.
 */
using System.Collections.Generic;
using Brivitro.Model.Data.Documentations;
using Brivitro.Model.Data.Tables.Tables;

namespace Brivitro.Model.Data.DataLineage;

public class ExtendedDataLineageContext
{
    /// <summary>
    /// Starts empty, not null, so entries can be added at once.
    /// </summary>
    public Dictionary<int, List<TableObject>> Dictionary { get; set; } = new Dictionary<int, List<TableObject>>();
    public List<DocumentationObject> DatabasesList { get; set; }
}
