/*
 * Maps classifications to a prefixed table in the shared schema, keyed by Id, and applies ABP
 * conventions for inherited base properties.
 */
using Melteria.Masterdata.Classification;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using Volo.Abp.EntityFrameworkCore.Modeling;

namespace Melteria.Masterdata.Configurations;

internal class ClassificationEntityConfiguration : IEntityTypeConfiguration<ClassificationEntity>
{
    public void Configure(EntityTypeBuilder<ClassificationEntity> builder)
    {
        builder.ToTable(MasterdataDbProperties.DbTablePrefix + "Classifications", MasterdataDbProperties.DbSchema);
        builder.HasKey(b => b.Id);

        // Code and Name become non-nullable columns, so the database rejects a row where either is
        // null.
        builder.Property(b => b.Code).IsRequired();
        builder.Property(b => b.Name).IsRequired();

        builder.ConfigureByConvention();
    }
}
