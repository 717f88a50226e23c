/*
 * Supplies the Entity Framework select shapes for domains: a description-only shape, a shape that
 * copies the hundred custom field values with the domain's own columns, and a shape that also
 * carries the workflow status. The status shape is not written out in full. It is assembled at run
 * time from the custom-fields lambda and a separate status lambda, whose member initializers are
 * merged into one. Page data and overview data both return that merged shape, so a column added to
 * the custom-fields projection reaches both pages with no further edit.
 */
using System.Linq.Expressions;
using Brivitro.Repository.Services.Tools;
using EfModels = Brivitro.Repository.EntityFrameworkModel.Models;

namespace Brivitro.Repository.Services.SqlServer.Features.Domains.Services.Queries;

/// <summary>
/// Select shapes of domains for the domain pages.
/// </summary>
public static class DomainQueryProjections
{
    /// <summary>
    /// Page header of one domain with its workflow status.
    /// </summary>
    public static Expression<Func<EfModels.Domains, EfModels.Domains>> GetPageDataProjection => DomainWithStatus;

    /// <summary>
    /// Overview of one domain with its custom fields.
    /// </summary>
    public static Expression<Func<EfModels.Domains, EfModels.Domains>> GetOverviewDataProjection => DomainWithStatus;

    /// <summary>
    /// Built anew on each read as an expression tree, so Entity Framework selects only these columns; the result is a detached copy.
    /// The custom fields projection with the workflow status binding appended, bound to the same parameter.
    /// </summary>
    private static Expression<Func<EfModels.Domains, EfModels.Domains>> DomainWithStatus
    {
        // The getter runs on every read of the page or overview projection and assembles a new
        // tree each time. It reuses nothing between calls, so callers can never share or alter one
        // another's tree.
        get
        {
            // Reading this expression-bodied property builds a fresh custom-fields lambda. Its
            // parameter is the one the merged lambda declares, and every binding in the result has
            // to refer to that parameter.
            var withFields = GetCustomFieldsDataProjection;
            // The cast works only while the custom-fields projection's body is an object
            // initializer (new Domains { ... }). If that projection became a plain constructor
            // call or a method call, the cast would throw InvalidCastException the first time
            // either page projection is read.
            var initializer = (MemberInitExpression)withFields.Body;
            // This lambda exists only so the compiler builds the WorkflowStatus binding. Its outer
            // new Domains and its own parameter are thrown away, and just its single binding is
            // carried over. WorkflowStatusHistories is copied as the whole collection navigation,
            // not as a reshaped list.
            Expression<Func<EfModels.Domains, EfModels.Domains>> status = domain => new EfModels.Domains
            {
                WorkflowStatus = new EfModels.WorkflowStatuses
                {
                    ColorName = domain.WorkflowStatus.ColorName,
                    WorkflowStatusHistories = domain.WorkflowStatus.WorkflowStatusHistories,
                    ColorDarkTheme = domain.WorkflowStatus.ColorDarkTheme,
                    ColorLightTheme = domain.WorkflowStatus.ColorLightTheme,
                    Description = domain.WorkflowStatus.Description,
                    Sort = domain.WorkflowStatus.Sort,
                    WorkflowStatusId = domain.WorkflowStatus.WorkflowStatusId,
                    WorkflowId = domain.WorkflowStatus.WorkflowId,
                    Published = domain.WorkflowStatus.Published,
                    CtaText = domain.WorkflowStatus.CtaText,
                    Name = domain.WorkflowStatus.Name,
                    CreationDate = domain.WorkflowStatus.CreationDate,
                    LastModificationDate = domain.WorkflowStatus.LastModificationDate,
                    CreatedBy = domain.WorkflowStatus.CreatedBy,
                    ModifiedBy = domain.WorkflowStatus.ModifiedBy,
                },
            };
            // The status binding is walked with the status lambda's parameter paired with the
            // custom-fields parameter. Left as it was, the binding would refer to a parameter the
            // merged lambda never declares, and Entity Framework could not translate the tree. The
            // cast again relies on the body being an object initializer.
            var statusInit = (MemberInitExpression)new ReplaceVisitor(status.Parameters[0], withFields.Parameters[0]).Visit(status.Body);
            // Update keeps the custom-fields constructor call and appends the status binding after
            // the existing ones. The custom-fields body has 100 Field bindings plus 11 domain
            // columns, so the merged initializer ends with 112 bindings, WorkflowStatus last.
            // Passing withFields.Parameters, rather than a new parameter, keeps the declared
            // parameter the same object the bindings use.
            return Expression.Lambda<Func<EfModels.Domains, EfModels.Domains>>(
                initializer.Update(initializer.NewExpression, initializer.Bindings.Concat(statusInit.Bindings)), withFields.Parameters);
        }
    }

    /// <summary>
    /// Only the description of one domain.
    /// </summary>
    public static Expression<Func<EfModels.Domains, EfModels.Domains>> GetDescriptionProjection =>
        domain => new EfModels.Domains { DomainId = domain.DomainId, Description = domain.Description, DescriptionPlain = domain.DescriptionPlain };

    /// <summary>
    /// The domain with its custom field values. Built anew on each read as an expression tree, so Entity Framework selects only these columns; the result is a detached copy.
    /// </summary>
    public static Expression<Func<EfModels.Domains, EfModels.Domains>> GetCustomFieldsDataProjection =>
        domain => new EfModels.Domains
            {
                Field1 = domain.Field1,
                Field2 = domain.Field2,
                Field3 = domain.Field3,
                Field4 = domain.Field4,
                Field5 = domain.Field5,
                Field6 = domain.Field6,
                Field7 = domain.Field7,
                Field8 = domain.Field8,
                Field9 = domain.Field9,
                Field10 = domain.Field10,
                Field11 = domain.Field11,
                Field12 = domain.Field12,
                Field13 = domain.Field13,
                Field14 = domain.Field14,
                Field15 = domain.Field15,
                Field16 = domain.Field16,
                Field17 = domain.Field17,
                Field18 = domain.Field18,
                Field19 = domain.Field19,
                Field20 = domain.Field20,
                Field21 = domain.Field21,
                Field22 = domain.Field22,
                Field23 = domain.Field23,
                Field24 = domain.Field24,
                Field25 = domain.Field25,
                Field26 = domain.Field26,
                Field27 = domain.Field27,
                Field28 = domain.Field28,
                Field29 = domain.Field29,
                Field30 = domain.Field30,
                Field31 = domain.Field31,
                Field32 = domain.Field32,
                Field33 = domain.Field33,
                Field34 = domain.Field34,
                Field35 = domain.Field35,
                Field36 = domain.Field36,
                Field37 = domain.Field37,
                Field38 = domain.Field38,
                Field39 = domain.Field39,
                Field40 = domain.Field40,
                Field41 = domain.Field41,
                Field42 = domain.Field42,
                Field43 = domain.Field43,
                Field44 = domain.Field44,
                Field45 = domain.Field45,
                Field46 = domain.Field46,
                Field47 = domain.Field47,
                Field48 = domain.Field48,
                Field49 = domain.Field49,
                Field50 = domain.Field50,
                Field51 = domain.Field51,
                Field52 = domain.Field52,
                Field53 = domain.Field53,
                Field54 = domain.Field54,
                Field55 = domain.Field55,
                Field56 = domain.Field56,
                Field57 = domain.Field57,
                Field58 = domain.Field58,
                Field59 = domain.Field59,
                Field60 = domain.Field60,
                Field61 = domain.Field61,
                Field62 = domain.Field62,
                Field63 = domain.Field63,
                Field64 = domain.Field64,
                Field65 = domain.Field65,
                Field66 = domain.Field66,
                Field67 = domain.Field67,
                Field68 = domain.Field68,
                Field69 = domain.Field69,
                Field70 = domain.Field70,
                Field71 = domain.Field71,
                Field72 = domain.Field72,
                Field73 = domain.Field73,
                Field74 = domain.Field74,
                Field75 = domain.Field75,
                Field76 = domain.Field76,
                Field77 = domain.Field77,
                Field78 = domain.Field78,
                Field79 = domain.Field79,
                Field80 = domain.Field80,
                Field81 = domain.Field81,
                Field82 = domain.Field82,
                Field83 = domain.Field83,
                Field84 = domain.Field84,
                Field85 = domain.Field85,
                Field86 = domain.Field86,
                Field87 = domain.Field87,
                Field88 = domain.Field88,
                Field89 = domain.Field89,
                Field90 = domain.Field90,
                Field91 = domain.Field91,
                Field92 = domain.Field92,
                Field93 = domain.Field93,
                Field94 = domain.Field94,
                Field95 = domain.Field95,
                Field96 = domain.Field96,
                Field97 = domain.Field97,
                Field98 = domain.Field98,
                Field99 = domain.Field99,
                Field100 = domain.Field100,
                Title = domain.Title,
                Description = domain.Description,
                DescriptionPlain = domain.DescriptionPlain,
                DescriptionSearch = domain.DescriptionSearch,
                CreationDate = domain.CreationDate,
                LastModificationDate = domain.LastModificationDate,
                CreatedBy = domain.CreatedBy,
                ModifiedBy = domain.ModifiedBy,
                WorkflowStatusId = domain.WorkflowStatusId,
                DomainId = domain.DomainId,
                Type = domain.Type,
            };
}
