// Stand-in for Volo.Abp.EntityFrameworkCore (not served here).
namespace Volo.Abp.EntityFrameworkCore;

public class AbpDbContextRegistrationOptions
{
    internal bool? IncludeAllEntities { get; private set; }

    public void AddDefaultRepositories(bool includeAllEntities = false) => IncludeAllEntities = includeAllEntities;
}
