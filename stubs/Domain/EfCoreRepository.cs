// Stand-in for Volo.Abp.Domain.Repositories.EntityFrameworkCore (not served here). With no unit of
// work to wait for, every write saves at once.
using Microsoft.EntityFrameworkCore;
using Volo.Abp.DependencyInjection;
using Volo.Abp.Domain.Entities;
using Volo.Abp.EntityFrameworkCore;

namespace Volo.Abp.Domain.Repositories.EntityFrameworkCore;

public class EfCoreRepository<TDbContext, TEntity, TKey>(IDbContextProvider<TDbContext> dbContextProvider)
    : IRepository<TEntity, TKey>, ITransientDependency
    where TDbContext : IEfCoreDbContext
    where TEntity : class, IEntity<TKey>
{
    protected Task<TDbContext> GetDbContextAsync() => dbContextProvider.GetDbContextAsync();

    public async Task<DbSet<TEntity>> GetDbSetAsync() => (await GetDbContextAsync()).Set<TEntity>();

    public async Task<TEntity> InsertAsync(TEntity entity)
    {
        var context = await GetDbContextAsync();
        context.Set<TEntity>().Add(entity);
        await context.SaveChangesAsync();
        return entity;
    }

    /// <summary>
    /// Looks up by key with DbSet.FindAsync alone; ABP's repository also takes includeDetails and
    /// cancellation token arguments.
    /// </summary>
    public async Task<TEntity?> FindAsync(TKey id) => await (await GetDbSetAsync()).FindAsync(id);

    public async Task<TEntity> UpdateAsync(TEntity entity)
    {
        var context = await GetDbContextAsync();
        context.Set<TEntity>().Update(entity);
        await context.SaveChangesAsync();
        return entity;
    }

    public async Task DeleteAsync(TKey id)
    {
        if (await FindAsync(id) is { } entity)
        {
            var context = await GetDbContextAsync();
            context.Set<TEntity>().Remove(entity);
            await context.SaveChangesAsync();
        }
    }
}
