/*
 * Picks one of seven injected validation services for a given object class, which can be passed as
 * a string or as an ObjectType value. The enum overload turns the value into its string form and
 * calls the string overload, so both go through the same ObjectTypeHandler lookup. Term, Column,
 * Lookup, Database and Reporting are matched by exact type first. Other types are then tried
 * against the table-like, report-like and procedure-like predicates, in that order. A type that
 * matches none of these ends in an ArgumentException.
 */
using System;
using Brivitro.Repository.Services.Interfaces.Validation;
using Brivitro.Repository.Services.Features.DatabaseObjects.Tables.Interfaces;
using Brivitro.Repository.Services.Features.ReportingObjects.Interfaces;
using Brivitro.Repository.Services.Features.DatabaseObjects.Procedures.Interfaces;
using Brivitro.Repository.Services.Features.Databases.Interfaces;
using Brivitro.Repository.Services.Features.Lookups.Interfaces;
using Brivitro.Repository.Services.Features.DatabaseObjects.Columns.Interfaces;
using Brivitro.Repository.Services.Features.GlossaryEntries.Interfaces;
using Brivitro.Application.Common.ObjectTypesSupport;
using Brivitro.Shared.Enums;

namespace Brivitro.Repository.Services.SqlServer.Features.DatabaseObjects.Services.Validation;

public class ObjectValidationServiceFactory : IObjectValidationServiceFactory
{
    private readonly ITablesValidationService tablesValidationService;
    private readonly IReportsValidationService reportsValidationService;
    private readonly IProcedureValidationService procedureValidationService;
    private readonly IDatabasesValidationService databasesValidationService;
    private readonly ILookupsValidationService lookupsValidationService;
    private readonly IColumnsValidationService columnsValidationService;
    private readonly ITermValidationService termValidationService;

    public ObjectValidationServiceFactory(ITablesValidationService tablesValidationService,
        IReportsValidationService reportsValidationService,
        IProcedureValidationService procedureValidationService,
        IDatabasesValidationService databasesValidationService,
        ILookupsValidationService lookupsValidationService,
        IColumnsValidationService columnsValidationService,
        ITermValidationService termValidationService)
    {
        this.tablesValidationService = tablesValidationService;
        this.reportsValidationService = reportsValidationService;
        this.procedureValidationService = procedureValidationService;
        this.databasesValidationService = databasesValidationService;
        this.lookupsValidationService = lookupsValidationService;
        this.columnsValidationService = columnsValidationService;
        this.termValidationService = termValidationService;
    }

    public IObjectValidationService Get(string objectClass)
    {

        // The lookup is called with throwExceptionIfNotFound set to true, so an unrecognised class
        // name makes it throw here, before any of the checks below run.
        var objectTypeSupport = ObjectTypeHandler.GetByStringObjectType(objectClass, throwExceptionIfNotFound: true);
        if (objectClass == null)
        {
            throw new ArgumentException();
        }

        // These exact cases run before the category predicates and override them. Database and
        // Reporting both get the databases validation service.
        switch (objectTypeSupport.ObjectType)
        {
            case SharedObjectTypeEnum.ObjectType.Term:
                return termValidationService;
            case SharedObjectTypeEnum.ObjectType.Column:
                return columnsValidationService;
            case SharedObjectTypeEnum.ObjectType.Lookup:
                return lookupsValidationService;
            case SharedObjectTypeEnum.ObjectType.Database:
            case SharedObjectTypeEnum.ObjectType.Reporting:
                return databasesValidationService;
        }

        // If a type satisfied more than one predicate, the first check that matches decides the
        // result. Table-like comes first, then report-like, then procedure-like.
        if (SharedObjectTypeEnum.IsTableLikeObject(objectTypeSupport.ObjectType))
        {
            return tablesValidationService;
        }

        if (SharedObjectTypeEnum.IsReportLikeObject(objectTypeSupport.ObjectType))
        {
            return reportsValidationService;
        }

        if (SharedObjectTypeEnum.IsProcedureLikeObject(objectTypeSupport.ObjectType))
        {
            return procedureValidationService;
        }
        // Reached by any type that is not one of the exact cases above and satisfies none of the
        // three predicates.
        throw new ArgumentException();
    }

    /// <summary>
    /// Both overloads share one mapping because this one only converts the enum to a string. The
    /// string from TypeToString must be accepted by GetByStringObjectType, or the lookup in the
    /// other overload throws.
    /// </summary>
    public IObjectValidationService Get(SharedObjectTypeEnum.ObjectType objectType)
    {
        return Get(SharedObjectTypeEnum.TypeToString(objectType));
    }
}
