/*
 * Maps identity types to a prefixed "IdentityTypes" table in the module schema, keyed by Id. Code
 * and Name are NOT NULL, but nothing here makes Code unique, so duplicate codes are allowed.
 */
using Melteria.Masterdata.IdentityType;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using Volo.Abp.EntityFrameworkCore.Modeling;

namespace Melteria.Masterdata.Configurations
{
    internal class IdentityTypeEntityConfiguration : IEntityTypeConfiguration<IdentityTypeEntity>
    {
        public void Configure(EntityTypeBuilder<IdentityTypeEntity> builder)
        {
            builder.ToTable(MasterdataDbProperties.DbTablePrefix + "IdentityTypes", MasterdataDbProperties.DbSchema);
            builder.HasKey(b => b.Id);
            builder.Property(b => b.Code).IsRequired();
            builder.Property(b => b.Name).IsRequired();

            // Adds ABP's conventions for the entity's base types after the explicit mapping.
            builder.ConfigureByConvention();
        }
    }
}
