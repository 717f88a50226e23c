/*
 * Supplies Select expressions over Areas that build new, partly filled Areas objects, for use as
 * the projection argument of AreaQueryService.GetArea, which runs them with AsNoTracking and
 * FirstOrDefaultAsync before its not-found check. GetCustomFieldsDataProjection copies the area's
 * own columns and its hundred custom fields; GetDescriptionProjection copies only the id and the
 * two description columns. AreaWithParents starts from the custom fields projection, appends
 * bindings for the domain, workflow status and up to two parent areas, and returns the merged
 * lambda. GetPageDataProjection and GetOverviewDataProjection both return that merged lambda
 * unchanged.
 */
using System.Linq.Expressions;
using Brivitro.Repository.Services.Tools;
using EfModels = Brivitro.Repository.EntityFrameworkModel.Models;

namespace Brivitro.Repository.Services.SqlServer.Features.Areas.Services.Queries;

/// <summary>
/// Select shapes of areas for the area pages: the area, its domain and workflow status, and up to two levels of parent areas with their domains.
/// </summary>
public static class AreaQueryServiceProjection
{
    /// <summary>
    /// Page header of one area.
    /// </summary>
    public static Expression<Func<EfModels.Areas, EfModels.Areas>> GetPageDataProjection => AreaWithParents;

    /// <summary>
    /// Overview of one area with its custom fields.
    /// </summary>
    public static Expression<Func<EfModels.Areas, EfModels.Areas>> GetOverviewDataProjection => AreaWithParents;

    /// <summary>
    /// Built anew on each read as an expression tree, so Entity Framework selects only these columns; the result is a detached copy.
    /// The custom fields projection with the domain, workflow status and parent area bindings appended, bound to the same parameter.
    /// </summary>
    private static Expression<Func<EfModels.Areas, EfModels.Areas>> AreaWithParents
    {
        // The steps run in a fixed order: fetch the custom fields lambda, take its initializer,
        // write the parent bindings under their own parameter, rebind them to the custom fields
        // parameter, then join both binding lists under one lambda. Both casts to
        // MemberInitExpression require that GetCustomFieldsDataProjection and the parents lambda
        // each stay a single object initializer of the form area => new Areas { ... }; rewriting
        // either as a method call, a conditional or a plain new Areas(...) with no initializer
        // makes the cast throw InvalidCastException at the first read, not at compile time.
        get
        {
            // Read once into a local so one tree supplies both the initializer and the parameter
            // of the returned lambda; a second read of the property would build a distinct
            // ParameterExpression, and bindings built over one would be unbound under the other.
            var withFields = GetCustomFieldsDataProjection;
            // Only its NewExpression and Bindings are used below; these bindings assign the 100
            // FieldN columns plus the area's own 15 columns, such as Title, AreaId and
            // ParentAreaId.
            var initializer = (MemberInitExpression)withFields.Body;
            // Written as a separate lambda whose parameter is a different object from the custom
            // fields parameter, even though both are named area. It assigns only Domain,
            // WorkflowStatus and ParentArea, members the custom fields side leaves unassigned.
            // Parents carry their own columns and Domain but no custom fields or workflow status.
            // The ParentAreaId tests give nulls: for an area with ParentAreaId 5, where area 5 has
            // ParentAreaId null, the result has ParentArea with AreaId 5 and its Domain, and
            // ParentArea.ParentArea null. WorkflowStatusHistories is a collection navigation, so
            // Entity Framework loads its rows as well.
            Expression<Func<EfModels.Areas, EfModels.Areas>> parents = area => new EfModels.Areas
            {
                Domain = new EfModels.Domains
                {
                    Title = area.Domain.Title,
                    Description = area.Domain.Description,
                    DescriptionPlain = area.Domain.DescriptionPlain,
                    DescriptionSearch = area.Domain.DescriptionSearch,
                    CreationDate = area.Domain.CreationDate,
                    LastModificationDate = area.Domain.LastModificationDate,
                    CreatedBy = area.Domain.CreatedBy,
                    ModifiedBy = area.Domain.ModifiedBy,
                    WorkflowStatusId = area.Domain.WorkflowStatusId,
                    DomainId = area.Domain.DomainId,
                    Type = area.Domain.Type,
                },
                WorkflowStatus = new EfModels.WorkflowStatuses
                {
                    ColorName = area.WorkflowStatus.ColorName,
                    WorkflowStatusHistories = area.WorkflowStatus.WorkflowStatusHistories,
                    ColorDarkTheme = area.WorkflowStatus.ColorDarkTheme,
                    ColorLightTheme = area.WorkflowStatus.ColorLightTheme,
                    Description = area.WorkflowStatus.Description,
                    Sort = area.WorkflowStatus.Sort,
                    WorkflowStatusId = area.WorkflowStatus.WorkflowStatusId,
                    WorkflowId = area.WorkflowStatus.WorkflowId,
                    Published = area.WorkflowStatus.Published,
                    CtaText = area.WorkflowStatus.CtaText,
                    Name = area.WorkflowStatus.Name,
                    CreationDate = area.WorkflowStatus.CreationDate,
                    LastModificationDate = area.WorkflowStatus.LastModificationDate,
                    CreatedBy = area.WorkflowStatus.CreatedBy,
                    ModifiedBy = area.WorkflowStatus.ModifiedBy,
                },
                ParentArea = area.ParentAreaId != null
                    ? new EfModels.Areas
                    {
                        Title = area.ParentArea.Title,
                        Description = area.ParentArea.Description,
                        DescriptionPlain = area.ParentArea.DescriptionPlain,
                        DescriptionSearch = area.ParentArea.DescriptionSearch,
                        CreationDate = area.ParentArea.CreationDate,
                        LastModificationDate = area.ParentArea.LastModificationDate,
                        CreatedBy = area.ParentArea.CreatedBy,
                        ModifiedBy = area.ParentArea.ModifiedBy,
                        WorkflowStatusId = area.ParentArea.WorkflowStatusId,
                        AreaId = area.ParentArea.AreaId,
                        DomainId = area.ParentArea.DomainId,
                        ParentAreaId = area.ParentArea.ParentAreaId,
                        ErdLinkStyle = area.ParentArea.ErdLinkStyle,
                        ErdShowTypes = area.ParentArea.ErdShowTypes,
                        ErdShowNullable = area.ParentArea.ErdShowNullable,
                        Domain = new EfModels.Domains
                        {
                            Title = area.ParentArea.Domain.Title,
                            Description = area.ParentArea.Domain.Description,
                            DescriptionPlain = area.ParentArea.Domain.DescriptionPlain,
                            DescriptionSearch = area.ParentArea.Domain.DescriptionSearch,
                            CreationDate = area.ParentArea.Domain.CreationDate,
                            LastModificationDate = area.ParentArea.Domain.LastModificationDate,
                            CreatedBy = area.ParentArea.Domain.CreatedBy,
                            ModifiedBy = area.ParentArea.Domain.ModifiedBy,
                            WorkflowStatusId = area.ParentArea.Domain.WorkflowStatusId,
                            DomainId = area.ParentArea.Domain.DomainId,
                            Type = area.ParentArea.Domain.Type,
                        },
                        ParentArea = area.ParentArea.ParentAreaId != null
                            ? new EfModels.Areas
                            {
                                Title = area.ParentArea.ParentArea.Title,
                                Description = area.ParentArea.ParentArea.Description,
                                DescriptionPlain = area.ParentArea.ParentArea.DescriptionPlain,
                                DescriptionSearch = area.ParentArea.ParentArea.DescriptionSearch,
                                CreationDate = area.ParentArea.ParentArea.CreationDate,
                                LastModificationDate = area.ParentArea.ParentArea.LastModificationDate,
                                CreatedBy = area.ParentArea.ParentArea.CreatedBy,
                                ModifiedBy = area.ParentArea.ParentArea.ModifiedBy,
                                WorkflowStatusId = area.ParentArea.ParentArea.WorkflowStatusId,
                                AreaId = area.ParentArea.ParentArea.AreaId,
                                DomainId = area.ParentArea.ParentArea.DomainId,
                                ParentAreaId = area.ParentArea.ParentArea.ParentAreaId,
                                ErdLinkStyle = area.ParentArea.ParentArea.ErdLinkStyle,
                                ErdShowTypes = area.ParentArea.ParentArea.ErdShowTypes,
                                ErdShowNullable = area.ParentArea.ParentArea.ErdShowNullable,
                                Domain = new EfModels.Domains
                                {
                                    Title = area.ParentArea.ParentArea.Domain.Title,
                                    Description = area.ParentArea.ParentArea.Domain.Description,
                                    DescriptionPlain = area.ParentArea.ParentArea.Domain.DescriptionPlain,
                                    DescriptionSearch = area.ParentArea.ParentArea.Domain.DescriptionSearch,
                                    CreationDate = area.ParentArea.ParentArea.Domain.CreationDate,
                                    LastModificationDate = area.ParentArea.ParentArea.Domain.LastModificationDate,
                                    CreatedBy = area.ParentArea.ParentArea.Domain.CreatedBy,
                                    ModifiedBy = area.ParentArea.ParentArea.Domain.ModifiedBy,
                                    WorkflowStatusId = area.ParentArea.ParentArea.Domain.WorkflowStatusId,
                                    DomainId = area.ParentArea.ParentArea.Domain.DomainId,
                                    Type = area.ParentArea.ParentArea.Domain.Type,
                                },
                            }
                            : null,
                    }
                    : null,
            };
            // Rebinds the parents body from its own parameter to withFields.Parameters[0], the
            // only parameter the returned lambda declares; a node still pointing at the old
            // parameter would be unbound, and compiling or translating the query would then fail.
            // The result is cast back to MemberInitExpression because only its Bindings are taken;
            // its NewExpression is dropped in favour of the initializer's.
            var parentsInit = (MemberInitExpression)new ReplaceVisitor(parents.Parameters[0], withFields.Parameters[0]).Visit(parents.Body);
            // Update keeps the initializer's NewExpression and takes the custom field bindings
            // followed by the parent bindings, so the built object is assigned in that order.
            // Counting: 115 bindings from the custom fields side plus 3 from the parents lambda
            // gives 118. The lambda reuses withFields.Parameters, the collection whose first
            // element the visitor targeted, so parameter and body agree. Members can be added to
            // either side without changing this step, as long as the two sides keep assigning
            // different members.
            return Expression.Lambda<Func<EfModels.Areas, EfModels.Areas>>(
                initializer.Update(initializer.NewExpression, initializer.Bindings.Concat(parentsInit.Bindings)), withFields.Parameters);
        }
    }

    /// <summary>
    /// Only the description of one area.
    /// </summary>
    public static Expression<Func<EfModels.Areas, EfModels.Areas>> GetDescriptionProjection =>
        area => new EfModels.Areas { AreaId = area.AreaId, Description = area.Description, DescriptionPlain = area.DescriptionPlain };

    /// <summary>
    /// The area with its custom field values. Built anew on each read as an expression tree, so Entity Framework selects only these columns; the result is a detached copy.
    /// </summary>
    public static Expression<Func<EfModels.Areas, EfModels.Areas>> GetCustomFieldsDataProjection =>
        area => new EfModels.Areas
            {
                Field1 = area.Field1,
                Field2 = area.Field2,
                Field3 = area.Field3,
                Field4 = area.Field4,
                Field5 = area.Field5,
                Field6 = area.Field6,
                Field7 = area.Field7,
                Field8 = area.Field8,
                Field9 = area.Field9,
                Field10 = area.Field10,
                Field11 = area.Field11,
                Field12 = area.Field12,
                Field13 = area.Field13,
                Field14 = area.Field14,
                Field15 = area.Field15,
                Field16 = area.Field16,
                Field17 = area.Field17,
                Field18 = area.Field18,
                Field19 = area.Field19,
                Field20 = area.Field20,
                Field21 = area.Field21,
                Field22 = area.Field22,
                Field23 = area.Field23,
                Field24 = area.Field24,
                Field25 = area.Field25,
                Field26 = area.Field26,
                Field27 = area.Field27,
                Field28 = area.Field28,
                Field29 = area.Field29,
                Field30 = area.Field30,
                Field31 = area.Field31,
                Field32 = area.Field32,
                Field33 = area.Field33,
                Field34 = area.Field34,
                Field35 = area.Field35,
                Field36 = area.Field36,
                Field37 = area.Field37,
                Field38 = area.Field38,
                Field39 = area.Field39,
                Field40 = area.Field40,
                Field41 = area.Field41,
                Field42 = area.Field42,
                Field43 = area.Field43,
                Field44 = area.Field44,
                Field45 = area.Field45,
                Field46 = area.Field46,
                Field47 = area.Field47,
                Field48 = area.Field48,
                Field49 = area.Field49,
                Field50 = area.Field50,
                Field51 = area.Field51,
                Field52 = area.Field52,
                Field53 = area.Field53,
                Field54 = area.Field54,
                Field55 = area.Field55,
                Field56 = area.Field56,
                Field57 = area.Field57,
                Field58 = area.Field58,
                Field59 = area.Field59,
                Field60 = area.Field60,
                Field61 = area.Field61,
                Field62 = area.Field62,
                Field63 = area.Field63,
                Field64 = area.Field64,
                Field65 = area.Field65,
                Field66 = area.Field66,
                Field67 = area.Field67,
                Field68 = area.Field68,
                Field69 = area.Field69,
                Field70 = area.Field70,
                Field71 = area.Field71,
                Field72 = area.Field72,
                Field73 = area.Field73,
                Field74 = area.Field74,
                Field75 = area.Field75,
                Field76 = area.Field76,
                Field77 = area.Field77,
                Field78 = area.Field78,
                Field79 = area.Field79,
                Field80 = area.Field80,
                Field81 = area.Field81,
                Field82 = area.Field82,
                Field83 = area.Field83,
                Field84 = area.Field84,
                Field85 = area.Field85,
                Field86 = area.Field86,
                Field87 = area.Field87,
                Field88 = area.Field88,
                Field89 = area.Field89,
                Field90 = area.Field90,
                Field91 = area.Field91,
                Field92 = area.Field92,
                Field93 = area.Field93,
                Field94 = area.Field94,
                Field95 = area.Field95,
                Field96 = area.Field96,
                Field97 = area.Field97,
                Field98 = area.Field98,
                Field99 = area.Field99,
                Field100 = area.Field100,
                Title = area.Title,
                Description = area.Description,
                DescriptionPlain = area.DescriptionPlain,
                DescriptionSearch = area.DescriptionSearch,
                CreationDate = area.CreationDate,
                LastModificationDate = area.LastModificationDate,
                CreatedBy = area.CreatedBy,
                ModifiedBy = area.ModifiedBy,
                WorkflowStatusId = area.WorkflowStatusId,
                AreaId = area.AreaId,
                DomainId = area.DomainId,
                ParentAreaId = area.ParentAreaId,
                ErdLinkStyle = area.ErdLinkStyle,
                ErdShowTypes = area.ErdShowTypes,
                ErdShowNullable = area.ErdShowNullable,
            };
}
