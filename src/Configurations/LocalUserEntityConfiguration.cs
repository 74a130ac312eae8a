/*
 * Maps local users to a prefixed "LocalUsers" table and stores their log entries as an owned
 * collection in a separate "LocalUserLogs" table. Both tables use the module schema.
 */
using Melteria.Masterdata.BodyPart;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using Volo.Abp.EntityFrameworkCore.Modeling;

namespace Melteria.Masterdata.Configurations;

internal class LocalUserEntityConfiguration : IEntityTypeConfiguration<LocalUserEntity>
{
    public void Configure(EntityTypeBuilder<LocalUserEntity> builder)
    {
        builder.ToTable(MasterdataDbProperties.DbTablePrefix + "LocalUsers", MasterdataDbProperties.DbSchema);

        // A composite, non-unique index on user name, email and tenant, so repeated combinations
        // are still allowed.
        builder.HasIndex(x => new { x.UserName, x.Email, x.TenantId });

        builder.OwnsMany(x => x.Logs,
            options =>
            {
                options.ToTable(MasterdataDbProperties.DbTablePrefix + "LocalUserLogs", MasterdataDbProperties.DbSchema);
                // Each log row points back to its owning user through UserId and exists only as
                // part of that user's Logs collection.
                options.WithOwner()
                .HasForeignKey(s => s.UserId);
            });

        builder.ConfigureByConvention();
    }
}
