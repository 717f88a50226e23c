using Brivitro.Application.Common.Tools;
using Brivitro.Repository.EntityFrameworkModel.Context;
using Brivitro.Repository.EntityFrameworkModel.Customization;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.Repository.Services.Features.Dependencies.Extensions;
using Brivitro.Repository.Services.Features.Permissions.Services;
using Brivitro.Repository.Services.Settings;
using Brivitro.Repository.Services.Tools;
using Brivitro.UserContext.Tools;

namespace Brivitro.Repository.Services.SqlServer;

// Extension forms of the shared helpers, as the services of this assembly call them.
public static class ServiceHelperExtensions
{
    // Throws ObjectNotFoundException when the loaded object is null.
    public static void CheckIfExists(this object objectValue) => CheckingObjects.CheckIfExists(objectValue);

    // The report or table that owns the column.
    public static BaseDatabaseObject GetParent(this Columns column) => ColumnObjectPicker.GetParent(column);

    // The database of the column's report or table.
    public static Databases GetDatabase(this Columns column) => ColumnObjectPicker.GetDatabase(column);

    public static double? LogarithmicScale(this int? data) => PercentageCalculator.LogarithmicScale(data);

    public static double? LogarithmicScale(this long? data) => PercentageCalculator.LogarithmicScale(data);

    // The database rows read for display only (not tracked).
    public static IQueryable<Databases> SelectDatabase(this IQueryable<Databases> source)
        => Microsoft.EntityFrameworkCore.EntityFrameworkQueryableExtensions.AsNoTracking(source);

    // Keeps relations whose primary-key table the current user may view.
    public static IQueryable<TablesRelations> FilterPkTableByDocumentationView(this IQueryable<TablesRelations> source,
        RepositoryDbContext context, ICurrentUserService currentUserService)
        => source.GetPermittedPkTableOnly(context.Permissions.FilterByUserId(currentUserService.Id));
}
