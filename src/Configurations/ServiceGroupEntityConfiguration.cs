/*
 * Maps service groups to a prefixed ServiceGroups table in the module schema, with Id as key and
 * non-null Code and Name columns; ABP conventions then add columns for any inherited auditing or
 * extra-property members.
 */
using Melteria.Masterdata.ServiceGroup;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using Volo.Abp.EntityFrameworkCore.Modeling;

namespace Melteria.Masterdata.Configurations;

internal class ServiceGroupEntityConfiguration : IEntityTypeConfiguration<ServiceGroupEntity>
{
    public void Configure(EntityTypeBuilder<ServiceGroupEntity> builder)
    {
        builder.ToTable(MasterdataDbProperties.DbTablePrefix + "ServiceGroups", MasterdataDbProperties.DbSchema);
        builder.HasKey(b => b.Id);
        builder.Property(b => b.Code).IsRequired();
        builder.Property(b => b.Name).IsRequired();
        builder.ConfigureByConvention();
    }
}
