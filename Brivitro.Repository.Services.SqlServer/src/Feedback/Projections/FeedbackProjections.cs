/*
 * Defines an expression that maps a column to a slimmer copy holding its own scalar fields plus
 * only the database class reached through its table.
 */
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.Repository.EntityFrameworkModel.QueryMappings;
using System;
using System.Linq.Expressions;

namespace Brivitro.Repository.Services.SqlServer.Features.Feedback.Projections;
using Databases = Brivitro.Repository.EntityFrameworkModel.Models.Databases;

public static class FeedbackProjections
{
    /// <summary>
    /// Being an expression tree, this can be translated by a LINQ provider. The new Table and
    /// Database objects are given only Class, so their other properties keep default values.
    /// </summary>
    public static Expression<Func<Columns, Columns>> TableRatingChildProjection =>
        column => new Columns()
        {
            ColumnId = column.ColumnId,
            Path = column.Path,
            Name = column.Name,
            Title = column.Title,
            Source = column.Source,
            Status = column.Status,
            ItemType = column.ItemType,
            Table = new Tables()
            {
                Database = new Databases()
                {
                    Class = column.Table.Database.Class
                }
            }
        };
}
