// Stand-in for Volo.Abp.EntityFrameworkCore (not served here): where the host chooses the database
// provider for the contexts.
namespace Volo.Abp.EntityFrameworkCore;

public class AbpDbContextOptions
{
    internal Action<AbpDbContextConfigurationContext>? Configurer { get; private set; }

    public void Configure(Action<AbpDbContextConfigurationContext> action) => Configurer = action;
}
