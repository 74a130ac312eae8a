// Stand-in for Volo.Abp.EntityFrameworkCore.Modeling (not served here). ABP's version maps the columns
// of its audit, concurrency, soft-delete, tenant and extra-property interfaces; the stand-in Entity<TKey>
// implements none of them, so there is nothing for it to map.
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace Volo.Abp.EntityFrameworkCore.Modeling;

public static class AbpEntityTypeBuilderExtensions
{
    public static void ConfigureByConvention(this EntityTypeBuilder builder)
    {
    }
}
