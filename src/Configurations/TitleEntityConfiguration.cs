/*
 * Maps titles to a prefixed Titles table in the module schema, keyed by Id with a required Name,
 * and applies ABP's conventional mappings last.
 */
using Melteria.Masterdata.Title;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using Volo.Abp.EntityFrameworkCore.Modeling;

namespace Melteria.Masterdata.Configurations;

internal class TitleEntityConfiguration : IEntityTypeConfiguration<TitleEntity>
{
    public void Configure(EntityTypeBuilder<TitleEntity> builder)
    {
        builder.ToTable(MasterdataDbProperties.DbTablePrefix + "Titles", MasterdataDbProperties.DbSchema);
        builder.HasKey(b => b.Id);

        builder.Property(b => b.Name).IsRequired();

        builder.ConfigureByConvention();
    }
}
