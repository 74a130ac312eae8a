/*
 * Maps modalities to a prefixed "Modalities" table, keyed by Id, with Code, Name and CommonName
 * required. Four related objects are owned and stored inline as extra columns.
 */
using Melteria.Masterdata.Modality;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using Volo.Abp.EntityFrameworkCore.Modeling;

namespace Melteria.Masterdata.Configurations;

internal class ModalityEntityConfiguration : IEntityTypeConfiguration<ModalityEntity>
{
    public void Configure(EntityTypeBuilder<ModalityEntity> builder)
    {
        builder.ToTable(MasterdataDbProperties.DbTablePrefix + "Modalities", MasterdataDbProperties.DbSchema);
        builder.HasKey(b => b.Id);
        builder.Property(b => b.Code).IsRequired();
        builder.Property(b => b.Name).IsRequired();
        builder.Property(b => b.CommonName).IsRequired();
        // Questioner data, room, branch and group have no tables of their own, so each one is
        // copied into the modality row.
        builder.OwnsOne(x => x.modalityQuestionerValueObject);
        builder.OwnsOne(x => x.Room);
        builder.OwnsOne(x => x.Branch);
        builder.OwnsOne(x => x.Group);
        builder.ConfigureByConvention();
    }
}
