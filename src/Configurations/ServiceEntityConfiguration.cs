/*
 * Maps services to a prefixed Services table. Classification and ServiceGroup are owned single
 * values stored in the service row. Body parts and additional required services are owned
 * collections, each in its own prefixed table and joined by ServiceId. The codes and names copied
 * into those child rows are required, so every child row must carry them when it is saved.
 */
using Melteria.Masterdata.Service;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using Volo.Abp.EntityFrameworkCore.Modeling;

namespace Melteria.Masterdata.Configurations;

internal class ServiceEntityConfiguration : IEntityTypeConfiguration<ServiceEntity>
{
    public void Configure(EntityTypeBuilder<ServiceEntity> builder)
    {
        builder.ToTable(MasterdataDbProperties.DbTablePrefix + "Services", MasterdataDbProperties.DbSchema);
        builder.HasKey(x => x.Id);
        builder.Property(x => x.Code).IsRequired();
        builder.Property(x => x.HISCode).IsRequired();
        builder.Property(x => x.Name).IsRequired();
        // ServiceType and ExamGender are registered without IsRequired, so their nullability
        // follows their CLR types.
        builder.Property(x => x.ServiceType);
        builder.Property(x => x.ExamGender);
        builder.Property(x => x.DefaultReportingTime).IsRequired();
        builder.OwnsOne(x => x.Classification);
        builder.OwnsOne(x => x.ServiceGroup);
        builder.OwnsMany(x => x.BodyParts, s =>
        {
            s.ToTable(MasterdataDbProperties.DbTablePrefix + "ServiceBodyParts", MasterdataDbProperties.DbSchema);
            s.Property(b => b.ServiceId).IsRequired();
            s.WithOwner().HasForeignKey(b => b.ServiceId);
            s.Property(b => b.ServiceCode).IsRequired();
            s.Property(b => b.BodyPartId).IsRequired();
            s.Property(b => b.BodyPartCode).IsRequired();
            s.Property(b => b.BodyPartName).IsRequired();
        });
        // Here ServiceId is the foreign key to the owning service; the service that is required in
        // addition is referenced through AdditionalRequiredServiceId.
        builder.OwnsMany(x => x.AdditionalRequiredServices, s =>
        {
            s.ToTable(MasterdataDbProperties.DbTablePrefix + "ServiceAdditionalRequiredServices", MasterdataDbProperties.DbSchema);
            s.Property(b => b.ServiceId).IsRequired();
            s.WithOwner().HasForeignKey(b => b.ServiceId);
            s.Property(b => b.AdditionalRequiredServiceId).IsRequired();
            s.Property(b => b.Code).IsRequired();
            s.Property(b => b.Name).IsRequired();
        });
        builder.ConfigureByConvention();
    }
}
