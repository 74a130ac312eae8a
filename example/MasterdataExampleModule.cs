using Melteria.Masterdata.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore;
using Volo.Abp.EntityFrameworkCore;
using Volo.Abp.Modularity;

namespace Melteria.Masterdata.Example;

/// <summary>
/// The host's part: it loads the module and chooses Npgsql. The "Masterdata" connection string comes
/// from configuration (ConnectionStrings__Masterdata), else the local PostgreSQL.
/// </summary>
[DependsOn(typeof(MasterdataEntityFrameworkCoreModule))]
public class MasterdataExampleModule : AbpModule
{
    public const string LocalConnectionString = "Host=localhost;Database=masterdata;Username=postgres;Password=postgres";

    public override void ConfigureServices(ServiceConfigurationContext context)
    {
        Configure<AbpDbContextOptions>(options => options.Configure(
            c => c.DbContextOptions.UseNpgsql(c.ConnectionString ?? LocalConnectionString)));
    }
}
