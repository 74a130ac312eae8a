/*
 * Maps the report status lookup entity to a prefixed table in the module schema, keyed by Id, with
 * Name stored as a non-null column.
 */
using Melteria.Masterdata.EnumEntity;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using Volo.Abp.EntityFrameworkCore.Modeling;

namespace Melteria.Masterdata.Configurations.Enums;

public class ReportStatusEnumEntityConfiguration : IEntityTypeConfiguration<ReportStatusEnumEntity>
{
    public void Configure(EntityTypeBuilder<ReportStatusEnumEntity> builder)
    {
        builder.ToTable(MasterdataDbProperties.DbTablePrefix + "ReportStatusEnums", MasterdataDbProperties.DbSchema);
        builder.HasKey(s => s.Id);
        builder.Property(s => s.Name).IsRequired();
        // Runs last so ABP's conventional mappings for inherited properties are added on top of
        // the explicit settings above.
        builder.ConfigureByConvention();
    }
}
