/*
 * Maps the priority lookup entity to the prefixed PriorityEnums table in the module schema; Id is
 * the key, Name must be non-null, and ABP conventions fill in the remaining base-class columns.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using Melteria.Masterdata.EnumEntity;
using Volo.Abp.EntityFrameworkCore.Modeling;

namespace Melteria.Masterdata.Configurations.Enums;

internal class PriorityEnumEntityConfiguration : IEntityTypeConfiguration<PriorityEnumEntity>
{
    public void Configure(EntityTypeBuilder<PriorityEnumEntity> builder)
    {
        builder.ToTable(MasterdataDbProperties.DbTablePrefix + "PriorityEnums", MasterdataDbProperties.DbSchema);
        builder.HasKey(s => s.Id);
        builder.Property(s => s.Name).IsRequired();
        builder.ConfigureByConvention();
    }
}
