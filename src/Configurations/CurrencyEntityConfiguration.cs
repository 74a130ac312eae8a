/*
 * Maps the currency entity to a prefixed "Currencies" table in the module schema, keyed by Id.
 * Code, both names and description become NOT NULL columns, so a null is rejected while an empty
 * string is still stored.
 */
using Melteria.Masterdata.Currency;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using Volo.Abp.EntityFrameworkCore.Modeling;

namespace Melteria.Masterdata.Configurations;

internal class CurrencyEntityConfiguration : IEntityTypeConfiguration<CurrencyEntity>
{
    public void Configure(EntityTypeBuilder<CurrencyEntity> builder)
    {
        builder.ToTable(MasterdataDbProperties.DbTablePrefix + "Currencies", MasterdataDbProperties.DbSchema);
        builder.HasKey(b => b.Id);
        builder.Property(b => b.Code).IsRequired();
        builder.Property(b => b.Name).IsRequired();
        builder.Property(b => b.SecondaryLanguageName).IsRequired();
        builder.Property(b => b.Description).IsRequired();

        // Runs after the explicit settings, so ABP's conventions for the entity's base types are
        // added on top of them.
        builder.ConfigureByConvention();
    }
}
