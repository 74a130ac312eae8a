/*
 * Maps discount reasons to a prefixed "DiscountReasons" table in the module schema, keyed by Id.
 * Their only required column is Text, which cannot be null but may be empty.
 */
using Melteria.Masterdata.DiscountReason;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using Microsoft.EntityFrameworkCore;
using Volo.Abp.EntityFrameworkCore.Modeling;

namespace Melteria.Masterdata.Configurations
{
    internal class DiscountReasonEntityConfiguration : IEntityTypeConfiguration<DiscountReasonEntity>
    {
        public void Configure(EntityTypeBuilder<DiscountReasonEntity> builder)
        {
            builder.ToTable(MasterdataDbProperties.DbTablePrefix + "DiscountReasons", MasterdataDbProperties.DbSchema);
            builder.HasKey(b => b.Id);
            builder.Property(b => b.Text).IsRequired();

            // Adds ABP's conventional columns and settings for the entity's base types after the
            // explicit mapping.
            builder.ConfigureByConvention();
        }
    }
}
