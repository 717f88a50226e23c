using System.Linq.Expressions;
using EfModels = Brivitro.Repository.EntityFrameworkModel.Models;

namespace Brivitro.Repository.Services.SqlServer.Features.DatabaseObjects.Procedures.Services;

/// <summary>
/// Select shapes of procedure and function rows with their custom fields and data source.
/// </summary>
public static class ProcedureProjections
{
    /// <summary>
    /// Overview of one procedure.
    /// </summary>
    public static Expression<Func<EfModels.Procedures, EfModels.Procedures>> GetObject => ProcedureWithDatabase;

    /// <summary>
    /// Page header of one procedure.
    /// </summary>
    public static Expression<Func<EfModels.Procedures, EfModels.Procedures>> GetPageData => ProcedureWithDatabase;

    /// <summary>
    /// Procedure list rows.
    /// </summary>
    public static Expression<Func<EfModels.Procedures, EfModels.Procedures>> GetObjectsAsync => ProcedureWithDatabase;

    /// <summary>
    /// Built anew on each read as an expression tree, so Entity Framework selects only these columns; the result is a detached copy.
    /// </summary>
    private static Expression<Func<EfModels.Procedures, EfModels.Procedures>> ProcedureWithDatabase =>
        procedure => new EfModels.Procedures
            {
                Field1 = procedure.Field1,
                Field2 = procedure.Field2,
                Field3 = procedure.Field3,
                Field4 = procedure.Field4,
                Field5 = procedure.Field5,
                Field6 = procedure.Field6,
                Field7 = procedure.Field7,
                Field8 = procedure.Field8,
                Field9 = procedure.Field9,
                Field10 = procedure.Field10,
                Field11 = procedure.Field11,
                Field12 = procedure.Field12,
                Field13 = procedure.Field13,
                Field14 = procedure.Field14,
                Field15 = procedure.Field15,
                Field16 = procedure.Field16,
                Field17 = procedure.Field17,
                Field18 = procedure.Field18,
                Field19 = procedure.Field19,
                Field20 = procedure.Field20,
                Field21 = procedure.Field21,
                Field22 = procedure.Field22,
                Field23 = procedure.Field23,
                Field24 = procedure.Field24,
                Field25 = procedure.Field25,
                Field26 = procedure.Field26,
                Field27 = procedure.Field27,
                Field28 = procedure.Field28,
                Field29 = procedure.Field29,
                Field30 = procedure.Field30,
                Field31 = procedure.Field31,
                Field32 = procedure.Field32,
                Field33 = procedure.Field33,
                Field34 = procedure.Field34,
                Field35 = procedure.Field35,
                Field36 = procedure.Field36,
                Field37 = procedure.Field37,
                Field38 = procedure.Field38,
                Field39 = procedure.Field39,
                Field40 = procedure.Field40,
                Field41 = procedure.Field41,
                Field42 = procedure.Field42,
                Field43 = procedure.Field43,
                Field44 = procedure.Field44,
                Field45 = procedure.Field45,
                Field46 = procedure.Field46,
                Field47 = procedure.Field47,
                Field48 = procedure.Field48,
                Field49 = procedure.Field49,
                Field50 = procedure.Field50,
                Field51 = procedure.Field51,
                Field52 = procedure.Field52,
                Field53 = procedure.Field53,
                Field54 = procedure.Field54,
                Field55 = procedure.Field55,
                Field56 = procedure.Field56,
                Field57 = procedure.Field57,
                Field58 = procedure.Field58,
                Field59 = procedure.Field59,
                Field60 = procedure.Field60,
                Field61 = procedure.Field61,
                Field62 = procedure.Field62,
                Field63 = procedure.Field63,
                Field64 = procedure.Field64,
                Field65 = procedure.Field65,
                Field66 = procedure.Field66,
                Field67 = procedure.Field67,
                Field68 = procedure.Field68,
                Field69 = procedure.Field69,
                Field70 = procedure.Field70,
                Field71 = procedure.Field71,
                Field72 = procedure.Field72,
                Field73 = procedure.Field73,
                Field74 = procedure.Field74,
                Field75 = procedure.Field75,
                Field76 = procedure.Field76,
                Field77 = procedure.Field77,
                Field78 = procedure.Field78,
                Field79 = procedure.Field79,
                Field80 = procedure.Field80,
                Field81 = procedure.Field81,
                Field82 = procedure.Field82,
                Field83 = procedure.Field83,
                Field84 = procedure.Field84,
                Field85 = procedure.Field85,
                Field86 = procedure.Field86,
                Field87 = procedure.Field87,
                Field88 = procedure.Field88,
                Field89 = procedure.Field89,
                Field90 = procedure.Field90,
                Field91 = procedure.Field91,
                Field92 = procedure.Field92,
                Field93 = procedure.Field93,
                Field94 = procedure.Field94,
                Field95 = procedure.Field95,
                Field96 = procedure.Field96,
                Field97 = procedure.Field97,
                Field98 = procedure.Field98,
                Field99 = procedure.Field99,
                Field100 = procedure.Field100,
                Definition = procedure.Definition,
                ObjectType = procedure.ObjectType,
                Name = procedure.Name,
                Schema = procedure.Schema,
                Title = procedure.Title,
                DescriptionSource = procedure.DescriptionSource,
                DatabaseId = procedure.DatabaseId,
                Source = procedure.Source,
                Status = procedure.Status,
                Subtype = procedure.Subtype,
                DescriptionSearch = procedure.DescriptionSearch,
                ProcedureId = procedure.ProcedureId,
                DescriptionPlain = procedure.DescriptionPlain,
                FunctionType = procedure.FunctionType,
                Language = procedure.Language,
                ExternalId = procedure.ExternalId,
                LinkedSourceId = procedure.LinkedSourceId,
                DbmsCreationDate = procedure.DbmsCreationDate,
                DbmsLastModificationDate = procedure.DbmsLastModificationDate,
                SynchronizationDate = procedure.SynchronizationDate,
                SynchronizedBy = procedure.SynchronizedBy,
                LastModificationDate = procedure.LastModificationDate,
                ModifiedBy = procedure.ModifiedBy,
                CreationDate = procedure.CreationDate,
                CreatedBy = procedure.CreatedBy,
                ParentId = procedure.ParentId,
                ParentObjectType = procedure.ParentObjectType,
                Description = procedure.Description,
                Database = new EfModels.Databases
                {
                    DatabaseId = procedure.Database.DatabaseId,
                    Title = procedure.Database.Title,
                    Name = procedure.Database.Name,
                    Class = procedure.Database.Class,
                    Type = procedure.Database.Type,
                    ShowSchema = procedure.Database.ShowSchema,
                    ShowSchemaOverride = procedure.Database.ShowSchemaOverride,
                },
            };
}
