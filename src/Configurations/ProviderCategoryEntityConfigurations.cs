/*
 * Maps provider categories to a prefixed "ProviderCategories" table in the module schema, keyed by
 * Id. Code, Name, SecondaryLanguageName and Description are all NOT NULL, and no uniqueness is set
 * on Code.
 */
using Melteria.Masterdata.ProviderCategory;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using Volo.Abp.EntityFrameworkCore.Modeling;

namespace Melteria.Masterdata.Configurations
{
    internal  class ProviderCategoryEntityConfigurations:IEntityTypeConfiguration<ProviderCategoryEntity>
    {
        public void Configure(EntityTypeBuilder<ProviderCategoryEntity> builder)
        {
            builder.ToTable(MasterdataDbProperties.DbTablePrefix + "ProviderCategories", MasterdataDbProperties.DbSchema);
            builder.HasKey(b => b.Id);
            builder.Property(b => b.Code).IsRequired();
            builder.Property(b => b.Name).IsRequired();
            builder.Property(b => b.SecondaryLanguageName).IsRequired();
            builder.Property(b => b.Description).IsRequired();

            // Runs after the explicit settings, so ABP's conventions for the entity's base types
            // are added on top of them.
            builder.ConfigureByConvention();
        }
    }
}
