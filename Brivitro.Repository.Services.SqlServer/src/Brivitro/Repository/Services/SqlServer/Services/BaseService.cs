/*
 * Base class that gives services a shared RepositoryDbContext; MarkAsModified flags one property
 * of an entity the context tracks as modified, so the next SaveChanges writes that column.
 */
using Brivitro.Repository.EntityFrameworkModel.Context;
using System.Linq.Expressions;

namespace Brivitro.Repository.Services.SqlServer.Services;

public class BaseService
{
    public BaseService(RepositoryDbContext repositoryContext)
    {
        RepositoryContext = repositoryContext;
    }
    public RepositoryDbContext RepositoryContext { get; private set; }

    public void MarkAsModified<TEntity, TProperty>(TEntity modifiedObject, Expression<Func<TEntity, TProperty>> propertyExpression)
        where TEntity : class
    {
        RepositoryContext.Entry(modifiedObject).Property(propertyExpression).IsModified = true;
    }
}
