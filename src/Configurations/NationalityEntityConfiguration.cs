/*
 * Maps nationalities to a prefixed "Nationalities" table in the module schema, keyed by Id. Code
 * and Name are NOT NULL, but nothing here enforces a unique code.
 */
using Microsoft.EntityFrameworkCore;
using Melteria.Masterdata.Nationality;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using Volo.Abp.EntityFrameworkCore.Modeling;

namespace Melteria.Masterdata.Configurations
{
    internal class NationalityEntityConfiguration : IEntityTypeConfiguration<NationalityEntity>
    {
        public void Configure(EntityTypeBuilder<NationalityEntity> builder)
        {
            builder.ToTable(MasterdataDbProperties.DbTablePrefix + "Nationalities", MasterdataDbProperties.DbSchema);
            builder.HasKey(b => b.Id);
            builder.Property(b => b.Code).IsRequired();
            builder.Property(b => b.Name).IsRequired();

            // Adds ABP's conventions for the entity's base types after the explicit mapping.
            builder.ConfigureByConvention();
        }
    }
}
