/*
 * Maps the obligatoriness lookup entity to a prefixed table in the module schema, with Id as key
 * and a mandatory Name column.
 */
using Melteria.Masterdata.EnumEntity;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using Volo.Abp.EntityFrameworkCore.Modeling;

namespace Melteria.Masterdata.Configurations.Enums;

internal class ObligatorinessEnumEntityConfiguration : IEntityTypeConfiguration<ObligatorinessEnumEntity>
{
    public void Configure(EntityTypeBuilder<ObligatorinessEnumEntity> builder)
    {
        // The table name has no trailing s, unlike the other lookup tables, and renaming it here
        // renames the table on the next migration.
        builder.ToTable(MasterdataDbProperties.DbTablePrefix + "ObligatorinessEnum", MasterdataDbProperties.DbSchema);
        builder.HasKey(c => c.Id);
        builder.Property(c => c.Name).IsRequired();
        builder.ConfigureByConvention();
    }
}
