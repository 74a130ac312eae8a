// Stand-in for Volo.Abp.EntityFrameworkCore (not served here).
namespace Volo.Abp.EntityFrameworkCore;

public interface IDbContextProvider<TDbContext> where TDbContext : IEfCoreDbContext
{
    Task<TDbContext> GetDbContextAsync();
}
