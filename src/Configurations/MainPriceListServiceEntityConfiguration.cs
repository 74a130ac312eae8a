/*
 * Maps price-list services to a prefixed table with a required ServicePrice. The price list and
 * service are owned objects, so their properties become columns of this same table.
 */
using Melteria.Masterdata.Enums;
using Melteria.Masterdata.MainPriceListService;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using Volo.Abp.EntityFrameworkCore.Modeling;

namespace Melteria.Masterdata.Configurations
{
    internal class MainPriceListServiceEntityConfiguration : IEntityTypeConfiguration<MainPriceListServiceEntity>
    {
        public void Configure(EntityTypeBuilder<MainPriceListServiceEntity> builder)
        {
            builder.ToTable(MasterdataDbProperties.DbTablePrefix + "MainPriceListServices", MasterdataDbProperties.DbSchema);
            builder.HasKey(p => p.Id);
            builder.Property(p => p.ServicePrice).IsRequired();
            // Declared without a table of its own, so the price list's properties are flattened
            // into this row.
            builder.OwnsOne(p => p.MainPriceList);
            builder.OwnsOne(p => p.Service, serviceBuilder =>
            {
                // Stores the service type enum as a single byte and casts it back on read, so only
                // values from 0 to 255 round-trip.
                serviceBuilder.Property(s => s.ServiceType).HasConversion(v => (byte)v,
                    v => (ServiceTypeEnum)v);
            });
            builder.ConfigureByConvention();
        }
    }
}
