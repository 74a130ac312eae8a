/*
 * Maps city records to a table named from the shared prefix and schema. The owned Country and
 * State values are stored as extra columns on each city row, not as tables of their own.
 */
using Melteria.Masterdata.City;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using Volo.Abp.EntityFrameworkCore.Modeling;

namespace Melteria.Masterdata.Configurations;


internal class CityEntityConfiguration : IEntityTypeConfiguration<CityEntity>
{
    public void Configure(EntityTypeBuilder<CityEntity> builder)
    {
        builder.ToTable(MasterdataDbProperties.DbTablePrefix + "Cities", MasterdataDbProperties.DbSchema);
        builder.HasKey(c => c.Id);

        builder.Property(c => c.CityName).IsRequired();

        builder.OwnsOne(c => c.Country);
        builder.OwnsOne(c => c.State);

        // Adds ABP's conventional mappings for whichever standard base properties the entity
        // inherits. These sit alongside the explicit settings above.
        builder.ConfigureByConvention();
    }
}
