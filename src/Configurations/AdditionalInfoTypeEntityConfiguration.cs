/*
 * Maps AdditionalInfoTypeEntity to the prefixed AdditionalInfoTypes table in the module schema,
 * requiring Name and mapping five obligatoriness properties before applying ABP conventions.
 */
using Melteria.Masterdata.AdditionalInfoType;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using Volo.Abp.EntityFrameworkCore.Modeling;

namespace Melteria.Masterdata.Configurations
{
    internal class AdditionalInfoTypeEntityConfiguration : IEntityTypeConfiguration<AdditionalInfoTypeEntity>
    {
        public void Configure(EntityTypeBuilder<AdditionalInfoTypeEntity> builder)
        {
            builder.ToTable(MasterdataDbProperties.DbTablePrefix + "AdditionalInfoTypes", MasterdataDbProperties.DbSchema);
            builder.HasKey(c => c.Id);
            builder.Property(c => c.Name).IsRequired();
            // These five calls add no facets, so each column's type and nullability come from the
            // property's CLR type.
            builder.Property(s => s.UserObligatoriness);
            builder.Property(s => s.PatientObligatoriness);
            builder.Property(s => s.BranchObligatoriness);
            builder.Property(s => s.RegisterationObligatoriness);
            builder.Property(s => s.ProviderObligatoriness);

            // Adds ABP's conventional mapping for any properties the entity inherits from ABP base
            // classes.
            builder.ConfigureByConvention();
        }
    }
}
