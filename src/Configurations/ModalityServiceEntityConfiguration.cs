/*
 * Maps modality services to a prefixed "ModalityServices" table, with Active and TimeConsumed
 * required. The related service and modality are owned objects whose properties become columns of
 * this same table.
 */
using Melteria.Masterdata.Enums;
using Melteria.Masterdata.ModalityService;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using Volo.Abp.EntityFrameworkCore.Modeling;

namespace Melteria.Masterdata.Configurations
{
    internal class ModalityServiceEntityConfiguration : IEntityTypeConfiguration<ModalityServiceEntity>
    {
        public void Configure(EntityTypeBuilder<ModalityServiceEntity> builder)
        {
            builder.ToTable(MasterdataDbProperties.DbTablePrefix + "ModalityServices", MasterdataDbProperties.DbSchema);
            builder.HasKey(b => b.Id);
            builder.Property(b => b.Active).IsRequired();
            builder.Property(b => b.TimeConsumed).IsRequired();
            builder.OwnsOne(x => x.Service, serviceBuilder =>
            {
                // Stores the exam gender enum as one byte and casts it back on read, so only
                // values from 0 to 255 round-trip.
                serviceBuilder.Property(s => s.ExamGender).HasConversion(v => (byte)v,
                    v => (GenderEnum)v);
            });
            // Owned without extra options, so the modality's properties are flattened into each
            // row here.
            builder.OwnsOne(x => x.Modality);

            builder.ConfigureByConvention();
        }
    }
}
