// Stand-in for Volo.Abp.EntityFrameworkCore (not served here): hands out the scope's context, under
// its own type or any IEfCoreDbContext interface that AddAbpDbContext registered.
using Microsoft.Extensions.DependencyInjection;

namespace Volo.Abp.EntityFrameworkCore;

public class DbContextProvider<TDbContext>(IServiceProvider serviceProvider) : IDbContextProvider<TDbContext>
    where TDbContext : IEfCoreDbContext
{
    public Task<TDbContext> GetDbContextAsync() => Task.FromResult(serviceProvider.GetRequiredService<TDbContext>());
}
