/*
 * Maps refund reasons to one prefixed table in the module schema, keyed by Id, with a NOT NULL
 * Text column.
 */
using Melteria.Masterdata.RefundReason;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using Volo.Abp.EntityFrameworkCore.Modeling;

namespace Melteria.Masterdata.Configurations
{
    internal class RefundReasonEntityConfiguration : IEntityTypeConfiguration<RefundReasonEntity>
    {
        public void Configure(EntityTypeBuilder<RefundReasonEntity> builder)
        {
            builder.ToTable(MasterdataDbProperties.DbTablePrefix + "RefundReasons", MasterdataDbProperties.DbSchema);

            // PK 
            builder.HasKey(b => b.Id);

            // Properties
            builder.Property(b => b.Text).IsRequired();

            // ConfigureByConvention adds ABP's mappings for the entity's base-class members after
            // the explicit setup.
            builder.ConfigureByConvention();
        }
    }
}
