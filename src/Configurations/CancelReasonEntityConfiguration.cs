/*
 * Maps cancel reasons to a prefixed table in the Masterdata schema, keyed by Id, with the reason
 * text required.
 */
using Melteria.Masterdata.CancelReason;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using Volo.Abp.EntityFrameworkCore.Modeling;

namespace Melteria.Masterdata.Configurations;

internal class CancelReasonEntityConfiguration : IEntityTypeConfiguration<CancelReasonEntity>
{
    public void Configure(EntityTypeBuilder<CancelReasonEntity> builder)
    {
        builder.ToTable(MasterdataDbProperties.DbTablePrefix + "CancelReasons", MasterdataDbProperties.DbSchema);

        builder.HasKey(b => b.Id);
        builder.Property(b => b.Text).IsRequired();
        // ABP's conventions for inherited base properties are applied after the explicit key and
        // column rules.
        builder.ConfigureByConvention();
    }
}
