/*
 * Maps a coverage plan service record, which holds price and percentage figures split between
 * patient and insurer, plus a default reporting time, all required. The plan, main price list and
 * service are owned snapshots stored as columns on the same row. The service's type enum gets a
 * custom byte conversion.
 */
using Melteria.Masterdata.CoveragePlanService;
using Melteria.Masterdata.Enums;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using Volo.Abp.EntityFrameworkCore.Modeling;

namespace Melteria.Masterdata.Configurations;

internal class CoveragePlanServiceEntityConfiguration : IEntityTypeConfiguration<CoveragePlanServiceEntity>
{
    public void Configure(EntityTypeBuilder<CoveragePlanServiceEntity> builder)
    {
        builder.ToTable(MasterdataDbProperties.DbTablePrefix + "CoveragePlanServices", MasterdataDbProperties.DbSchema);
        builder.HasKey(c => c.Id);

        builder.Property(o => o.ServicePrice).IsRequired();
        builder.Property(o => o.PatientPercentage).IsRequired();
        builder.Property(o => o.PatientPrice).IsRequired();
        builder.Property(o => o.InsuranceCoveragePercentage).IsRequired();
        builder.Property(o => o.InsuranceCoveragePrice).IsRequired();
        builder.Property(o => o.DefaultReportingTime).IsRequired();

        builder.OwnsOne(p => p.CoveragePlan);
        builder.OwnsOne(p => p.MainPriceList);

        builder.OwnsOne(p => p.Service, serviceBuilder =>
        {
            // Writing casts the enum to byte and reading casts the byte back. For example, a
            // member with value 2 is stored as 2 and read back as that member.
            serviceBuilder.Property(s => s.ServiceType)
                .HasConversion(
                    v => (byte)v,
                    v => (ServiceTypeEnum)v
                );
        });

        builder.ConfigureByConvention();
    }
}
