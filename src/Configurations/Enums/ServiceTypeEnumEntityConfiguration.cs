/*
 * Maps the service type lookup entity, keyed by Id, to the prefixed ServiceTypeEnums table, which
 * is separate from the ServiceTypes table mapped for ServiceTypeEntity.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using Melteria.Masterdata.EnumEntity;
using Volo.Abp.EntityFrameworkCore.Modeling;

namespace Melteria.Masterdata.Configurations.Enums;

internal class ServiceTypeEnumEntityConfiguration : IEntityTypeConfiguration<ServiceTypeEnumEntity>
{
    public void Configure(EntityTypeBuilder<ServiceTypeEnumEntity> builder)
    {
        builder.ToTable(MasterdataDbProperties.DbTablePrefix + "ServiceTypeEnums", MasterdataDbProperties.DbSchema);
        builder.HasKey(s => s.Id);
        // IsRequired makes the Name column non-nullable, so the database rejects a row saved with
        // a null Name.
        builder.Property(s => s.Name).IsRequired();
        builder.ConfigureByConvention();
    }
}
