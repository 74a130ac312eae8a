/*
 * Maps service types to a prefixed ServiceTypes table keyed by Id, with Code and Name required;
 * this is distinct from the ServiceTypeEnums lookup table configured for ServiceTypeEnumEntity.
 */
using Melteria.Masterdata.ServiceType;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using Volo.Abp.EntityFrameworkCore.Modeling;

namespace Melteria.Masterdata.Configurations;

internal class ServiceTypeEntityConfiguration : IEntityTypeConfiguration<ServiceTypeEntity>
{
    public void Configure(EntityTypeBuilder<ServiceTypeEntity> builder)
    {
        builder.ToTable(MasterdataDbProperties.DbTablePrefix + "ServiceTypes", MasterdataDbProperties.DbSchema);
        builder.HasKey(b => b.Id);
        builder.Property(b => b.Code).IsRequired();
        builder.Property(b => b.Name).IsRequired();
        builder.ConfigureByConvention();
    }
}
