// Stand-in for Volo.Abp.EntityFrameworkCore (not served here).
using Microsoft.EntityFrameworkCore;

namespace Volo.Abp.EntityFrameworkCore;

public abstract class AbpDbContext<TDbContext>(DbContextOptions<TDbContext> options) : DbContext(options), IEfCoreDbContext
    where TDbContext : DbContext;
