/*
 * Maps categories to a prefixed table in the Masterdata schema, keyed by Id, with both code and
 * name required.
 */
using Melteria.Masterdata.Category;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using Volo.Abp.EntityFrameworkCore.Modeling;

namespace Melteria.Masterdata.Configurations;

internal class CategoryEntityConfiguration : IEntityTypeConfiguration<CategoryEntity>
{
    public void Configure(EntityTypeBuilder<CategoryEntity> builder)
    {
        builder.ToTable(MasterdataDbProperties.DbTablePrefix + "Categories", MasterdataDbProperties.DbSchema);

        builder.HasKey(b => b.Id);
        builder.Property(b => b.Code).IsRequired();
        builder.Property(b => b.Name).IsRequired();
        // This call follows the explicit mapping, so ABP's conventions for inherited base
        // properties are added on top of it.
        builder.ConfigureByConvention();
    }
}
