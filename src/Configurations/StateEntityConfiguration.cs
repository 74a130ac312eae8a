/*
 * Maps states to a prefixed States table keyed by Id, with a required StateName.
 */
using Melteria.Masterdata.State;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using Volo.Abp.EntityFrameworkCore.Modeling;

namespace Melteria.Masterdata.Configurations;

internal class StateEntityConfiguration : IEntityTypeConfiguration<StateEntity>
{
    public void Configure(EntityTypeBuilder<StateEntity> builder)
    {
        builder.ToTable(MasterdataDbProperties.DbTablePrefix + "States", MasterdataDbProperties.DbSchema);
        builder.HasKey(c => c.Id);
        builder.Property(c => c.StateName).IsRequired();
        // Country is owned, so its properties become columns of the States table rather than a
        // separate country row.
        builder.OwnsOne(c => c.Country);
        builder.ConfigureByConvention();
    }
}
