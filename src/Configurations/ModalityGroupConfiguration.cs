/*
 * Maps modality groups to a prefixed "ModalityGroups" table in the module schema, keyed by Id.
 * Name is the only required column.
 */
using Melteria.Masterdata.ModalityGroup;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using Volo.Abp.EntityFrameworkCore.Modeling;

namespace Melteria.Masterdata.Configurations;

internal class ModalityGroupConfiguration : IEntityTypeConfiguration<ModalityGroupEntity>
{
    public void Configure(EntityTypeBuilder<ModalityGroupEntity> builder)
    {
        builder.ToTable(MasterdataDbProperties.DbTablePrefix + "ModalityGroups", MasterdataDbProperties.DbSchema);
        builder.HasKey(b => b.Id);
        builder.Property(b => b.Name).IsRequired();

        // Adds ABP's conventions for the entity's base types after the explicit mapping.
        builder.ConfigureByConvention();
    }
}
