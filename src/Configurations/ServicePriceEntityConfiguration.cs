/*
 * Maps service prices to a prefixed table and requires only the Type column beyond the key,
 * leaving every other property to EF Core and ABP conventions.
 */
using Melteria.Masterdata.ServicePrice;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using Volo.Abp.EntityFrameworkCore.Modeling;

namespace Melteria.Masterdata.Configurations;

internal class ServicePriceEntityConfiguration : IEntityTypeConfiguration<ServicePriceEntity>
{
    public void Configure(EntityTypeBuilder<ServicePriceEntity> builder)
    {
        builder.ToTable(MasterdataDbProperties.DbTablePrefix + "ServicePrices", MasterdataDbProperties.DbSchema);
        builder.HasKey(b => b.Id);
        builder.Property(b => b.Type).IsRequired();
        builder.ConfigureByConvention();
    }
}
