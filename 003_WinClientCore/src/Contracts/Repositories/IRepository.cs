/*
 * Generic repository contracts: a non-generic base for change tracking and saving, and a typed
 * layer for entities keyed by long.
 */
using System.Linq.Expressions;
using WinClient.Domain.Entities.Base.General;

namespace WinClient.Core.Contracts.Repositories;

public interface IRepository
{
    bool HasChanges();

    void ClearChanges();

    Task<bool> SaveChangesAsync(CancellationToken token = default);
}

public interface IRepository<TEntity> : IRepository where TEntity : Entity<long>
{
    IQueryable<TEntity> GetAll();

    ValueTask<TEntity> GetAsync(long id);

    Task<TEntity> GetAsync(Expression<Func<TEntity, bool>> predicate);

    /// <summary>
    /// propertySelectors is a params array, so callers may pass any number of string projections of
    /// the entity along with the pattern.
    /// </summary>
    Task<IList<TEntity>> SearchByAsync(string pattern, params Func<TEntity, string>[] propertySelectors);

    void Add(TEntity entity);
}
