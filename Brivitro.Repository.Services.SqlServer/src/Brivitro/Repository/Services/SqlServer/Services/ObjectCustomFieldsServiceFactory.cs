/*
 * Hands out the custom-field service for an object type by picking it from the IObjectCustomFields
 * implementations injected into the constructor. Tables, columns and reports each map to a
 * concrete service class. Any other object type throws InvalidOperationException.
 */
using Brivitro.Repository.Services.Features.CustomFields.Interfaces;
using Brivitro.Repository.Services.SqlServer.Features.DatabaseObjects.Columns.Services;
using Brivitro.Repository.Services.SqlServer.Features.DatabaseObjects.Tables.Services;
using Brivitro.Repository.Services.SqlServer.Features.ReportingObjects.Services;
using Brivitro.Shared.Enums;

namespace Brivitro.Repository.Services.SqlServer.Services;

public class ObjectCustomFieldsServiceFactory : IObjectCustomFieldsServiceFactory
{
    private readonly IEnumerable<IObjectCustomFields> objectCustomFields;

    public ObjectCustomFieldsServiceFactory(IEnumerable<IObjectCustomFields> objectCustomFields)
    {
        this.objectCustomFields = objectCustomFields;
    }

    public IObjectCustomFields GetInstance(SharedObjectTypeEnum.ObjectType objectType)
    {
        return objectType switch
        {
            SharedObjectTypeEnum.ObjectType.Table => GetService(typeof(TablesEntityService)),
            SharedObjectTypeEnum.ObjectType.Column => GetService(typeof(ColumnsService)),
            SharedObjectTypeEnum.ObjectType.Report => GetService(typeof(ReportsEntityService)),
            _ => throw new InvalidOperationException()
        };
    }

    /// <summary>
    /// Matches the exact runtime type, so a subclass of the listed service does not count. With no
    /// match it returns null, and with several matches the first in enumeration order wins.
    /// </summary>
    private IObjectCustomFields GetService(Type type)
        => objectCustomFields.FirstOrDefault(x => x.GetType() == type);
}
