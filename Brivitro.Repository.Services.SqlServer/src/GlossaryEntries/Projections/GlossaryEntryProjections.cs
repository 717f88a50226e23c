using System.Linq.Expressions;
using Brivitro.Repository.Services.SqlServer.Projections;
using EfModels = Brivitro.Repository.EntityFrameworkModel.Models;

namespace Brivitro.Repository.Services.SqlServer.Features.GlossaryEntries.Projections;

/// <summary>
/// Select shapes for glossary entries: the entries themselves, their relationships to other entries and the data assets mapped to them.
/// </summary>
public static class GlossaryEntryProjections
{
    /// <summary>
    /// Glossary entry list rows with their entry type and custom fields.
    /// </summary>
    public static Expression<Func<EfModels.GlossaryTerms, EfModels.GlossaryTerms>> GlossaryObjectProjection => Term;

    /// <summary>
    /// Page header of one glossary entry.
    /// </summary>
    public static Expression<Func<EfModels.GlossaryTerms, EfModels.GlossaryTerms>> GetPageDataProjection => Term;

    /// <summary>
    /// Built anew on each read as an expression tree, so Entity Framework selects only these columns; the result is a detached copy.
    /// </summary>
    private static Expression<Func<EfModels.GlossaryTerms, EfModels.GlossaryTerms>> Term =>
        term => new EfModels.GlossaryTerms
            {
                Field1 = term.Field1,
                Field2 = term.Field2,
                Field3 = term.Field3,
                Field4 = term.Field4,
                Field5 = term.Field5,
                Field6 = term.Field6,
                Field7 = term.Field7,
                Field8 = term.Field8,
                Field9 = term.Field9,
                Field10 = term.Field10,
                Field11 = term.Field11,
                Field12 = term.Field12,
                Field13 = term.Field13,
                Field14 = term.Field14,
                Field15 = term.Field15,
                Field16 = term.Field16,
                Field17 = term.Field17,
                Field18 = term.Field18,
                Field19 = term.Field19,
                Field20 = term.Field20,
                Field21 = term.Field21,
                Field22 = term.Field22,
                Field23 = term.Field23,
                Field24 = term.Field24,
                Field25 = term.Field25,
                Field26 = term.Field26,
                Field27 = term.Field27,
                Field28 = term.Field28,
                Field29 = term.Field29,
                Field30 = term.Field30,
                Field31 = term.Field31,
                Field32 = term.Field32,
                Field33 = term.Field33,
                Field34 = term.Field34,
                Field35 = term.Field35,
                Field36 = term.Field36,
                Field37 = term.Field37,
                Field38 = term.Field38,
                Field39 = term.Field39,
                Field40 = term.Field40,
                Field41 = term.Field41,
                Field42 = term.Field42,
                Field43 = term.Field43,
                Field44 = term.Field44,
                Field45 = term.Field45,
                Field46 = term.Field46,
                Field47 = term.Field47,
                Field48 = term.Field48,
                Field49 = term.Field49,
                Field50 = term.Field50,
                Field51 = term.Field51,
                Field52 = term.Field52,
                Field53 = term.Field53,
                Field54 = term.Field54,
                Field55 = term.Field55,
                Field56 = term.Field56,
                Field57 = term.Field57,
                Field58 = term.Field58,
                Field59 = term.Field59,
                Field60 = term.Field60,
                Field61 = term.Field61,
                Field62 = term.Field62,
                Field63 = term.Field63,
                Field64 = term.Field64,
                Field65 = term.Field65,
                Field66 = term.Field66,
                Field67 = term.Field67,
                Field68 = term.Field68,
                Field69 = term.Field69,
                Field70 = term.Field70,
                Field71 = term.Field71,
                Field72 = term.Field72,
                Field73 = term.Field73,
                Field74 = term.Field74,
                Field75 = term.Field75,
                Field76 = term.Field76,
                Field77 = term.Field77,
                Field78 = term.Field78,
                Field79 = term.Field79,
                Field80 = term.Field80,
                Field81 = term.Field81,
                Field82 = term.Field82,
                Field83 = term.Field83,
                Field84 = term.Field84,
                Field85 = term.Field85,
                Field86 = term.Field86,
                Field87 = term.Field87,
                Field88 = term.Field88,
                Field89 = term.Field89,
                Field90 = term.Field90,
                Field91 = term.Field91,
                Field92 = term.Field92,
                Field93 = term.Field93,
                Field94 = term.Field94,
                Field95 = term.Field95,
                Field96 = term.Field96,
                Field97 = term.Field97,
                Field98 = term.Field98,
                Field99 = term.Field99,
                Field100 = term.Field100,
                TermId = term.TermId,
                DatabaseId = term.DatabaseId,
                Title = term.Title,
                ParentId = term.ParentId,
                WorkflowStatusId = term.WorkflowStatusId,
                TypeId = term.TypeId,
                DescriptionPlain = term.DescriptionPlain,
                Description = term.Description,
                LastModificationDate = term.LastModificationDate,
                ModifiedBy = term.ModifiedBy,
                CreationDate = term.CreationDate,
                CreatedBy = term.CreatedBy,
                WorkflowStatusChangedByUserId = term.WorkflowStatusChangedByUserId,
                WorkflowStatusChangedByUser = term.WorkflowStatusChangedByUser,
                WorkflowStatusChangeDate = term.WorkflowStatusChangeDate,
                WorkflowStatusChangeNote = term.WorkflowStatusChangeNote,
                DescriptionAiCreationDate = term.DescriptionAiCreationDate,
                DescriptionAi = term.DescriptionAi,
                DescriptionAiBy = term.DescriptionAiBy,
                Source = term.Source,
                Type = new EfModels.GlossaryTermTypes
                {
                    Code = term.Type.Code,
                    ListName = term.Type.ListName,
                    TermTypeId = term.Type.TermTypeId,
                    Title = term.Type.Title,
                    IconId = term.Type.IconId,
                    LastModificationDate = term.Type.LastModificationDate,
                    ModifiedBy = term.Type.ModifiedBy,
                    CreationDate = term.Type.CreationDate,
                    CreatedBy = term.Type.CreatedBy,
                    Sort = term.Type.Sort,
                },
            };

    /// <summary>
    /// Relationships of one entry with both ends and the relationship type.
    /// </summary>
    public static Expression<Func<EfModels.GlossaryTermRelationships, EfModels.GlossaryTermRelationships>> RelatedTermsGlossaryTermRelationshipsProjection => Relationship;

    /// <summary>
    /// Relationships among the entries of a glossary diagram.
    /// </summary>
    public static Expression<Func<EfModels.GlossaryTermRelationships, EfModels.GlossaryTermRelationships>> GlossaryDiagramGlossaryTermRelationshipsProjection => Relationship;

    /// <summary>
    /// Built anew on each read as an expression tree, so Entity Framework selects only these columns; the result is a detached copy.
    /// </summary>
    private static Expression<Func<EfModels.GlossaryTermRelationships, EfModels.GlossaryTermRelationships>> Relationship =>
        relationship => new EfModels.GlossaryTermRelationships
            {
                RelationshipId = relationship.RelationshipId,
                DestinationTermId = relationship.DestinationTermId,
                SourceTermId = relationship.SourceTermId,
                TypeId = relationship.TypeId,
                Description = relationship.Description,
                Type = new EfModels.GlossaryTermRelationshipTypes
                {
                    TypeId = relationship.Type.TypeId,
                    IsSymmetrical = relationship.Type.IsSymmetrical,
                    TitleReverse = relationship.Type.TitleReverse,
                    Title = relationship.Type.Title,
                    SortReverse = relationship.Type.SortReverse,
                    Sort = relationship.Type.Sort,
                    Code = relationship.Type.Code,
                    CreationDate = relationship.Type.CreationDate,
                    LastModificationDate = relationship.Type.LastModificationDate,
                    CreatedBy = relationship.Type.CreatedBy,
                    ModifiedBy = relationship.Type.ModifiedBy,
                },
                SourceTerm = new EfModels.GlossaryTerms
                {
                    TermId = relationship.SourceTerm.TermId,
                    DatabaseId = relationship.SourceTerm.DatabaseId,
                    Title = relationship.SourceTerm.Title,
                    ParentId = relationship.SourceTerm.ParentId,
                    WorkflowStatusId = relationship.SourceTerm.WorkflowStatusId,
                    TypeId = relationship.SourceTerm.TypeId,
                    DescriptionPlain = relationship.SourceTerm.DescriptionPlain,
                    Description = relationship.SourceTerm.Description,
                    LastModificationDate = relationship.SourceTerm.LastModificationDate,
                    ModifiedBy = relationship.SourceTerm.ModifiedBy,
                    CreationDate = relationship.SourceTerm.CreationDate,
                    CreatedBy = relationship.SourceTerm.CreatedBy,
                    WorkflowStatusChangedByUserId = relationship.SourceTerm.WorkflowStatusChangedByUserId,
                    WorkflowStatusChangedByUser = relationship.SourceTerm.WorkflowStatusChangedByUser,
                    WorkflowStatusChangeDate = relationship.SourceTerm.WorkflowStatusChangeDate,
                    WorkflowStatusChangeNote = relationship.SourceTerm.WorkflowStatusChangeNote,
                    DescriptionAiCreationDate = relationship.SourceTerm.DescriptionAiCreationDate,
                    DescriptionAi = relationship.SourceTerm.DescriptionAi,
                    DescriptionAiBy = relationship.SourceTerm.DescriptionAiBy,
                    Source = relationship.SourceTerm.Source,
                    Type = new EfModels.GlossaryTermTypes
                    {
                        Code = relationship.SourceTerm.Type.Code,
                        ListName = relationship.SourceTerm.Type.ListName,
                        TermTypeId = relationship.SourceTerm.Type.TermTypeId,
                        Title = relationship.SourceTerm.Type.Title,
                        IconId = relationship.SourceTerm.Type.IconId,
                        LastModificationDate = relationship.SourceTerm.Type.LastModificationDate,
                        ModifiedBy = relationship.SourceTerm.Type.ModifiedBy,
                        CreationDate = relationship.SourceTerm.Type.CreationDate,
                        CreatedBy = relationship.SourceTerm.Type.CreatedBy,
                        Sort = relationship.SourceTerm.Type.Sort,
                    },
                },
                DestinationTerm = new EfModels.GlossaryTerms
                {
                    TermId = relationship.DestinationTerm.TermId,
                    DatabaseId = relationship.DestinationTerm.DatabaseId,
                    Title = relationship.DestinationTerm.Title,
                    ParentId = relationship.DestinationTerm.ParentId,
                    WorkflowStatusId = relationship.DestinationTerm.WorkflowStatusId,
                    TypeId = relationship.DestinationTerm.TypeId,
                    DescriptionPlain = relationship.DestinationTerm.DescriptionPlain,
                    Description = relationship.DestinationTerm.Description,
                    LastModificationDate = relationship.DestinationTerm.LastModificationDate,
                    ModifiedBy = relationship.DestinationTerm.ModifiedBy,
                    CreationDate = relationship.DestinationTerm.CreationDate,
                    CreatedBy = relationship.DestinationTerm.CreatedBy,
                    WorkflowStatusChangedByUserId = relationship.DestinationTerm.WorkflowStatusChangedByUserId,
                    WorkflowStatusChangedByUser = relationship.DestinationTerm.WorkflowStatusChangedByUser,
                    WorkflowStatusChangeDate = relationship.DestinationTerm.WorkflowStatusChangeDate,
                    WorkflowStatusChangeNote = relationship.DestinationTerm.WorkflowStatusChangeNote,
                    DescriptionAiCreationDate = relationship.DestinationTerm.DescriptionAiCreationDate,
                    DescriptionAi = relationship.DestinationTerm.DescriptionAi,
                    DescriptionAiBy = relationship.DestinationTerm.DescriptionAiBy,
                    Source = relationship.DestinationTerm.Source,
                    Type = new EfModels.GlossaryTermTypes
                    {
                        Code = relationship.DestinationTerm.Type.Code,
                        ListName = relationship.DestinationTerm.Type.ListName,
                        TermTypeId = relationship.DestinationTerm.Type.TermTypeId,
                        Title = relationship.DestinationTerm.Type.Title,
                        IconId = relationship.DestinationTerm.Type.IconId,
                        LastModificationDate = relationship.DestinationTerm.Type.LastModificationDate,
                        ModifiedBy = relationship.DestinationTerm.Type.ModifiedBy,
                        CreationDate = relationship.DestinationTerm.Type.CreationDate,
                        CreatedBy = relationship.DestinationTerm.Type.CreatedBy,
                        Sort = relationship.DestinationTerm.Type.Sort,
                    },
                },
            };

    /// <summary>
    /// Mappings of an entry to data assets. Built anew on each read as an expression tree, so Entity Framework selects only these columns; the result is a detached copy.
    /// </summary>
    public static Expression<Func<EfModels.GlossaryMappings, EfModels.GlossaryMappings>> LinkedDataGlossaryMappingProjection =>
        mapping => new EfModels.GlossaryMappings
            {
                ObjectId = mapping.ObjectId,
                ElementId = mapping.ElementId,
                ObjectType = mapping.ObjectType,
                TermId = mapping.TermId,
                ElementType = mapping.ElementType,
                MappingId = mapping.MappingId,
                Description = mapping.Description,
            };

    /// <summary>
    /// Tables mapped to an entry with their data source (the data source object list's shape).
    /// </summary>
    public static Expression<Func<EfModels.Tables, EfModels.Tables>> LinkedTableProjection => TablesQueryProjections.GetObjectsProjection;

    /// <summary>
    /// Reports mapped to an entry with their data source (the data source object list's shape).
    /// </summary>
    public static Expression<Func<EfModels.Reports, EfModels.Reports>> LinkedReportsProjection => ReportsQueryProjections.GetObjectsProjection;

    /// <summary>
    /// Columns mapped to an entry with their parent table or report and its data source.
    /// </summary>
    public static Expression<Func<EfModels.Columns, EfModels.Columns>> LinkedColumnProjection => Features.DatabaseObjects.Columns.Services.ColumnsServiceQueryProjections.GetOverviewProjection;

    /// <summary>
    /// Parameters mapped to an entry with their procedure or report. Built anew on each read as an expression tree, so Entity Framework selects only these columns; the result is a detached copy.
    /// </summary>
    public static Expression<Func<EfModels.Parameters, EfModels.Parameters>> LinkedParameterProjection =>
        parameter => new EfModels.Parameters
            {
                ParameterId = parameter.ParameterId,
                ProcedureId = parameter.ProcedureId,
                Name = parameter.Name,
                Datatype = parameter.Datatype,
                Source = parameter.Source,
                Status = parameter.Status,
                ReportId = parameter.ReportId,
                ParameterMode = parameter.ParameterMode,
                Description = parameter.Description,
                DescriptionSource = parameter.DescriptionSource,
                DataLength = parameter.DataLength,
                OrdinalPosition = parameter.OrdinalPosition,
                LastModificationDate = parameter.LastModificationDate,
                ModifiedBy = parameter.ModifiedBy,
                CreationDate = parameter.CreationDate,
                CreatedBy = parameter.CreatedBy,
                Procedure = parameter.ProcedureId != null
                    ? new EfModels.Procedures
                    {
                        Definition = parameter.Procedure.Definition,
                        ObjectType = parameter.Procedure.ObjectType,
                        Name = parameter.Procedure.Name,
                        Schema = parameter.Procedure.Schema,
                        Title = parameter.Procedure.Title,
                        DescriptionSource = parameter.Procedure.DescriptionSource,
                        DatabaseId = parameter.Procedure.DatabaseId,
                        Source = parameter.Procedure.Source,
                        Status = parameter.Procedure.Status,
                        Subtype = parameter.Procedure.Subtype,
                        DescriptionSearch = parameter.Procedure.DescriptionSearch,
                        ProcedureId = parameter.Procedure.ProcedureId,
                        DescriptionPlain = parameter.Procedure.DescriptionPlain,
                        FunctionType = parameter.Procedure.FunctionType,
                        Language = parameter.Procedure.Language,
                        ExternalId = parameter.Procedure.ExternalId,
                        LinkedSourceId = parameter.Procedure.LinkedSourceId,
                        DbmsCreationDate = parameter.Procedure.DbmsCreationDate,
                        DbmsLastModificationDate = parameter.Procedure.DbmsLastModificationDate,
                        SynchronizationDate = parameter.Procedure.SynchronizationDate,
                        SynchronizedBy = parameter.Procedure.SynchronizedBy,
                        LastModificationDate = parameter.Procedure.LastModificationDate,
                        ModifiedBy = parameter.Procedure.ModifiedBy,
                        CreationDate = parameter.Procedure.CreationDate,
                        CreatedBy = parameter.Procedure.CreatedBy,
                        ParentId = parameter.Procedure.ParentId,
                        ParentObjectType = parameter.Procedure.ParentObjectType,
                        Description = parameter.Procedure.Description,
                        Database = new EfModels.Databases
                        {
                            DatabaseId = parameter.Procedure.Database.DatabaseId,
                            Title = parameter.Procedure.Database.Title,
                            Name = parameter.Procedure.Database.Name,
                            Class = parameter.Procedure.Database.Class,
                            Type = parameter.Procedure.Database.Type,
                            ShowSchema = parameter.Procedure.Database.ShowSchema,
                            ShowSchemaOverride = parameter.Procedure.Database.ShowSchemaOverride,
                        },
                    }
                    : null,
                Report = parameter.ReportId != null
                    ? new EfModels.Reports
                    {
                        Definition = parameter.Report.Definition,
                        ObjectType = parameter.Report.ObjectType,
                        Name = parameter.Report.Name,
                        Schema = parameter.Report.Schema,
                        Title = parameter.Report.Title,
                        DescriptionSource = parameter.Report.DescriptionSource,
                        DatabaseId = parameter.Report.DatabaseId,
                        Source = parameter.Report.Source,
                        Status = parameter.Report.Status,
                        Subtype = parameter.Report.Subtype,
                        DescriptionSearch = parameter.Report.DescriptionSearch,
                        Type = parameter.Report.Type,
                        SubType = parameter.Report.SubType,
                        DisplayNameFilter = parameter.Report.DisplayNameFilter,
                        ShowSchema = parameter.Report.ShowSchema,
                        DataSourceId = parameter.Report.DataSourceId,
                        ReportId = parameter.Report.ReportId,
                        DescriptionPlain = parameter.Report.DescriptionPlain,
                        EmbedUrl = parameter.Report.EmbedUrl,
                        Url = parameter.Report.Url,
                        Location = parameter.Report.Location,
                        Language = parameter.Report.Language,
                        SynchronizedBy = parameter.Report.SynchronizedBy,
                        SynchronizationDate = parameter.Report.SynchronizationDate,
                        DbmsCreationDate = parameter.Report.DbmsCreationDate,
                        DbmsLastModificationDate = parameter.Report.DbmsLastModificationDate,
                        ModifiedBy = parameter.Report.ModifiedBy,
                        LastModificationDate = parameter.Report.LastModificationDate,
                        CreatedBy = parameter.Report.CreatedBy,
                        CreationDate = parameter.Report.CreationDate,
                        Description = parameter.Report.Description,
                        ParentId = parameter.Report.ParentId,
                        ParentObjectType = parameter.Report.ParentObjectType,
                        Database = new EfModels.Databases
                        {
                            DatabaseId = parameter.Report.Database.DatabaseId,
                            Title = parameter.Report.Database.Title,
                            Name = parameter.Report.Database.Name,
                            Class = parameter.Report.Database.Class,
                            Type = parameter.Report.Database.Type,
                            ShowSchema = parameter.Report.Database.ShowSchema,
                            ShowSchemaOverride = parameter.Report.Database.ShowSchemaOverride,
                        },
                    }
                    : null,
            };
}
