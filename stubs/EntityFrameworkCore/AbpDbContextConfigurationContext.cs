// Stand-in for Volo.Abp.EntityFrameworkCore (not served here).
using Microsoft.EntityFrameworkCore;

namespace Volo.Abp.EntityFrameworkCore;

/// <summary>
/// ABP's class also carries an existing connection and a connection string name; this one carries
/// neither.
/// </summary>
public class AbpDbContextConfigurationContext(string? connectionString, DbContextOptionsBuilder dbContextOptions)
{
    public string? ConnectionString { get; } = connectionString;

    public DbContextOptionsBuilder DbContextOptions { get; } = dbContextOptions;
}
