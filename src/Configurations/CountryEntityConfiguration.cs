/*
 * Maps countries to a prefixed table in the shared schema, keyed by Id, with a non-nullable name
 * column and ABP's conventional base mappings.
 */
using Melteria.Masterdata.Country;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using Volo.Abp.EntityFrameworkCore.Modeling;

namespace Melteria.Masterdata.Configurations;

internal class CountryEntityConfiguration : IEntityTypeConfiguration<CountryEntity>
{
    public void Configure(EntityTypeBuilder<CountryEntity> builder)
    {
        builder.ToTable(MasterdataDbProperties.DbTablePrefix + "Countries", MasterdataDbProperties.DbSchema);
        builder.HasKey(c => c.Id);

        builder.Property(c => c.CountryName).IsRequired();

        builder.ConfigureByConvention();
    }
}
