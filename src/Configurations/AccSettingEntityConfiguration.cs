/*
 * Maps AccSettingEntity to an EF Core table, named with the module's shared prefix and placed in
 * its schema, keyed on Id.
 */
using Melteria.Masterdata.AccSetting;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using Volo.Abp.EntityFrameworkCore.Modeling;

namespace Melteria.Masterdata.Configurations;

internal class AccSettingEntityConfiguration : IEntityTypeConfiguration<AccSettingEntity>
{
    public void Configure(EntityTypeBuilder<AccSettingEntity> builder)
    {
        builder.ToTable(MasterdataDbProperties.DbTablePrefix + "AccSettings", MasterdataDbProperties.DbSchema);
        builder.HasKey(c => c.Id);
        // Applies ABP's conventional mappings for properties the entity inherits from ABP base
        // classes and interfaces.
        builder.ConfigureByConvention();
    }
}
