/*
 * Maps the service price type lookup entity to a prefixed table in the configured schema; the
 * prefix and schema both come from MasterdataDbProperties, so changing them moves every table
 * configured this way.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using Melteria.Masterdata.EnumEntity;
using Volo.Abp.EntityFrameworkCore.Modeling;

namespace Melteria.Masterdata.Configurations.Enums;

internal class ServicePriceTypeEnumEntityConfiguration : IEntityTypeConfiguration<ServicePriceTypeEnumEntity>
{
    public void Configure(EntityTypeBuilder<ServicePriceTypeEnumEntity> builder)
    {
        builder.ToTable(MasterdataDbProperties.DbTablePrefix + "ServicePriceTypeEnums", MasterdataDbProperties.DbSchema);
        builder.HasKey(s => s.Id);
        builder.Property(s => s.Name).IsRequired();
        builder.ConfigureByConvention();
    }
}
