/*
 * Maps the gender lookup entity to a prefixed GenderEnums table in the module schema, keyed by Id
 * with a non-null Name column, then lets ABP add its conventional columns.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using Melteria.Masterdata.EnumEntity;
using Volo.Abp.EntityFrameworkCore.Modeling;

namespace Melteria.Masterdata.Configurations.Enums;

internal class GenderEnumEntityConfiguration : IEntityTypeConfiguration<GenderEnumEntity>
{
    public void Configure(EntityTypeBuilder<GenderEnumEntity> builder)
    {
        builder.ToTable(MasterdataDbProperties.DbTablePrefix + "GenderEnums", MasterdataDbProperties.DbSchema);
        builder.HasKey(s => s.Id);
        builder.Property(s => s.Name).IsRequired();
        builder.ConfigureByConvention();
    }
}
