using System.Linq.Expressions;
using Microsoft.EntityFrameworkCore;
using WinClient.Core.Contracts;
using WinClient.Core.Contracts.Repositories;
using WinClient.Domain.Entities.Base.General;

namespace WinClient.Infrastructure.Repositories;

/// <summary>
/// Base of every repository: each works on its own context, and nothing is written until
/// SaveChangesAsync.
/// </summary>
public abstract class Repository : IRepository
{
    protected Repository(IApplicationDbContext context)
    {
        Context = context;
    }

    protected IApplicationDbContext Context { get; }

    public bool HasChanges() => Context.HasChanges();

    public void ClearChanges() => Context.ClearChanges();

    /// <summary>
    /// True when at least one row was written.
    /// </summary>
    public async Task<bool> SaveChangesAsync(CancellationToken token = default)
    {
        return await Context.SaveChangesAsync(token).ConfigureAwait(false) > 0;
    }
}

/// <summary>
/// Repository over one entity type (and its derived types).
/// </summary>
public abstract class Repository<TEntity> : Repository, IRepository<TEntity>
    where TEntity : Entity<long>
{
    protected Repository(IApplicationDbContext context)
        : base(context)
    {
    }

    public IQueryable<TEntity> GetAll() => Context.Set<TEntity>();

    public ValueTask<TEntity> GetAsync(long id) => Context.Set<TEntity>().FindAsync(id)!;

    public Task<TEntity> GetAsync(Expression<Func<TEntity, bool>> predicate) =>
        Context.Set<TEntity>().FirstOrDefaultAsync(predicate)!;

    /// <summary>
    /// Matches pattern (case-insensitive) in any of the given string properties; filtered in memory.
    /// </summary>
    public async Task<IList<TEntity>> SearchByAsync(string pattern, params Func<TEntity, string>[] propertySelectors)
    {
        List<TEntity> entities = await Context.Set<TEntity>().ToListAsync().ConfigureAwait(false);

        return entities
            .Where(e => propertySelectors.Any(p => p(e)?.Contains(pattern, StringComparison.OrdinalIgnoreCase) == true))
            .ToList();
    }

    public void Add(TEntity entity) => Context.Set<TEntity>().Add(entity);
}
