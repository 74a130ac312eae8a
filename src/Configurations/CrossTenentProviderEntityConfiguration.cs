/*
 * Maps cross-tenant providers to a prefixed table in the shared schema, keyed by Id, with ABP
 * conventions applied last.
 */
using Melteria.Masterdata.CrossTenentProvider;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using Volo.Abp.EntityFrameworkCore.Modeling;

namespace Melteria.Masterdata.Configurations;

public class CrossTenentProviderEntityConfiguration : IEntityTypeConfiguration<CrossTenentProviderEntity>
{
    public void Configure(EntityTypeBuilder<CrossTenentProviderEntity> builder)
    {
        builder.ToTable(MasterdataDbProperties.DbTablePrefix + "CrossTenentProviders", MasterdataDbProperties.DbSchema);
        builder.HasKey(b => b.Id);

        // The cross-tenant id and both name columns are non-nullable, so each provider row must
        // carry all three.
        builder.Property(b => b.CrossTenantId).IsRequired();
        builder.Property(b => b.NameArabic).IsRequired();
        builder.Property(b => b.NameEnglish).IsRequired();

        builder.ConfigureByConvention();
    }
}
