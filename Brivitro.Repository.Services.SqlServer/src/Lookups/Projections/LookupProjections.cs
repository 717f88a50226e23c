using System.Linq.Expressions;
using EfModels = Brivitro.Repository.EntityFrameworkModel.Models;

namespace Brivitro.Repository.Services.SqlServer.Features.Lookups.Projections;

/// <summary>
/// Select shapes of lookups and of the columns that use a lookup.
/// </summary>
public static class LookupProjections
{
    /// <summary>
    /// Lookup list rows with custom fields.
    /// </summary>
    public static Expression<Func<EfModels.Lookups, EfModels.Lookups>> GetAllDefinitionsForDatabaseProjection => Lookup;

    /// <summary>
    /// One lookup with its custom fields.
    /// </summary>
    public static Expression<Func<EfModels.Lookups, EfModels.Lookups>> GetDetailsProjection => Lookup;

    /// <summary>
    /// Page header of one lookup.
    /// </summary>
    public static Expression<Func<EfModels.Lookups, EfModels.Lookups>> GetPageDataProjection => Lookup;

    /// <summary>
    /// Built anew on each read as an expression tree, so Entity Framework selects only these columns; the result is a detached copy.
    /// </summary>
    private static Expression<Func<EfModels.Lookups, EfModels.Lookups>> Lookup =>
        lookup => new EfModels.Lookups
            {
                Field1 = lookup.Field1,
                Field2 = lookup.Field2,
                Field3 = lookup.Field3,
                Field4 = lookup.Field4,
                Field5 = lookup.Field5,
                Field6 = lookup.Field6,
                Field7 = lookup.Field7,
                Field8 = lookup.Field8,
                Field9 = lookup.Field9,
                Field10 = lookup.Field10,
                Field11 = lookup.Field11,
                Field12 = lookup.Field12,
                Field13 = lookup.Field13,
                Field14 = lookup.Field14,
                Field15 = lookup.Field15,
                Field16 = lookup.Field16,
                Field17 = lookup.Field17,
                Field18 = lookup.Field18,
                Field19 = lookup.Field19,
                Field20 = lookup.Field20,
                Field21 = lookup.Field21,
                Field22 = lookup.Field22,
                Field23 = lookup.Field23,
                Field24 = lookup.Field24,
                Field25 = lookup.Field25,
                Field26 = lookup.Field26,
                Field27 = lookup.Field27,
                Field28 = lookup.Field28,
                Field29 = lookup.Field29,
                Field30 = lookup.Field30,
                Field31 = lookup.Field31,
                Field32 = lookup.Field32,
                Field33 = lookup.Field33,
                Field34 = lookup.Field34,
                Field35 = lookup.Field35,
                Field36 = lookup.Field36,
                Field37 = lookup.Field37,
                Field38 = lookup.Field38,
                Field39 = lookup.Field39,
                Field40 = lookup.Field40,
                Field41 = lookup.Field41,
                Field42 = lookup.Field42,
                Field43 = lookup.Field43,
                Field44 = lookup.Field44,
                Field45 = lookup.Field45,
                Field46 = lookup.Field46,
                Field47 = lookup.Field47,
                Field48 = lookup.Field48,
                Field49 = lookup.Field49,
                Field50 = lookup.Field50,
                Field51 = lookup.Field51,
                Field52 = lookup.Field52,
                Field53 = lookup.Field53,
                Field54 = lookup.Field54,
                Field55 = lookup.Field55,
                Field56 = lookup.Field56,
                Field57 = lookup.Field57,
                Field58 = lookup.Field58,
                Field59 = lookup.Field59,
                Field60 = lookup.Field60,
                Field61 = lookup.Field61,
                Field62 = lookup.Field62,
                Field63 = lookup.Field63,
                Field64 = lookup.Field64,
                Field65 = lookup.Field65,
                Field66 = lookup.Field66,
                Field67 = lookup.Field67,
                Field68 = lookup.Field68,
                Field69 = lookup.Field69,
                Field70 = lookup.Field70,
                Field71 = lookup.Field71,
                Field72 = lookup.Field72,
                Field73 = lookup.Field73,
                Field74 = lookup.Field74,
                Field75 = lookup.Field75,
                Field76 = lookup.Field76,
                Field77 = lookup.Field77,
                Field78 = lookup.Field78,
                Field79 = lookup.Field79,
                Field80 = lookup.Field80,
                Field81 = lookup.Field81,
                Field82 = lookup.Field82,
                Field83 = lookup.Field83,
                Field84 = lookup.Field84,
                Field85 = lookup.Field85,
                Field86 = lookup.Field86,
                Field87 = lookup.Field87,
                Field88 = lookup.Field88,
                Field89 = lookup.Field89,
                Field90 = lookup.Field90,
                Field91 = lookup.Field91,
                Field92 = lookup.Field92,
                Field93 = lookup.Field93,
                Field94 = lookup.Field94,
                Field95 = lookup.Field95,
                Field96 = lookup.Field96,
                Field97 = lookup.Field97,
                Field98 = lookup.Field98,
                Field99 = lookup.Field99,
                Field100 = lookup.Field100,
                ModifiedBy = lookup.ModifiedBy,
                CreatedBy = lookup.CreatedBy,
                LastModificationDate = lookup.LastModificationDate,
                CreationDate = lookup.CreationDate,
                LookupId = lookup.LookupId,
                DatabaseId = lookup.DatabaseId,
                WorkflowStatusId = lookup.WorkflowStatusId,
                Name = lookup.Name,
                Title = lookup.Title,
                DescriptionPlain = lookup.DescriptionPlain,
                Description = lookup.Description,
            };

    /// <summary>
    /// Columns linked to a lookup with their parent table or report and its data source.
    /// </summary>
    public static Expression<Func<EfModels.Columns, EfModels.Columns>> GetLinkedColumnsProjection =>
        Features.DatabaseObjects.Columns.Services.ColumnsServiceQueryProjections.GetOverviewProjection;
}
