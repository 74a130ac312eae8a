/*
 * Maps AdditionalInfoEntity to the prefixed AdditionalInfo table in the module schema, with a
 * required value, a one-character EntityType and a required EntityTypeId.
 */
using Melteria.Masterdata.AdditionalInfo;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using Volo.Abp.EntityFrameworkCore.Modeling;

namespace Melteria.Masterdata.Configurations
{
    internal class AdditionalInfoEntityConfiguration : IEntityTypeConfiguration<AdditionalInfoEntity>
    {
        public void Configure(EntityTypeBuilder<AdditionalInfoEntity> builder)
        {
            builder.ToTable(MasterdataDbProperties.DbTablePrefix + "AdditionalInfo", MasterdataDbProperties.DbSchema);
            builder.HasKey(c => c.Id);
            builder.Property(c => c.AdditionalInfoValue).IsRequired();
            builder.Property(c => c.EntityType).IsRequired().HasMaxLength(1);
            builder.Property(c => c.EntityTypeId).IsRequired();

            // AdditionalInfoType is an owned type, so by EF Core default its properties become
            // columns of this same table.
            builder.OwnsOne(c => c.AdditionalInfoType);

            builder.ConfigureByConvention();
        }
    }
}
