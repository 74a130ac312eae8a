/*
 * Maps main price lists to a prefixed "MainPriceLists" table, with Code both required and unique.
 * Their log entries are an owned collection in a separate "MainPriceListLogs" table. Saving the
 * list writes its logs in the same step.
 */
using Melteria.Masterdata.Enums;
using Melteria.Masterdata.MainPriceList;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using Volo.Abp.EntityFrameworkCore.Modeling;

namespace Melteria.Masterdata.Configurations
{
    internal class MainPriceListEntityConfiguration : IEntityTypeConfiguration<MainPriceListEntity>
    {
        public void Configure(EntityTypeBuilder<MainPriceListEntity> builder)
        {
            builder.ToTable(MasterdataDbProperties.DbTablePrefix + "MainPriceLists", MasterdataDbProperties.DbSchema);
            builder.HasKey(p => p.Id);
            builder.Property(p => p.Code).IsRequired();
            // A unique index on Code, so the database rejects a second price list with an existing
            // code when it is inserted or updated.
            builder.HasIndex(p => p.Code).IsUnique();
            builder.Property(p => p.Name).IsRequired();

            builder.OwnsMany(p => p.MainPriceListLogs, x =>
            {
                x.ToTable(MasterdataDbProperties.DbTablePrefix + "MainPriceListLogs", MasterdataDbProperties.DbSchema);
                // Marking the key required and then making it the owner's foreign key ties every
                // log row to exactly one price list.
                x.Property(l =>l.MainPriceListId).IsRequired();
                x.WithOwner().HasForeignKey(l => l.MainPriceListId);
                // Each log keeps its own copy of the list's code and name, plus the action and
                // creator, all NOT NULL.
                x.Property(l => l.MainPriceListCode).IsRequired();
                x.Property(l => l.MainPriceListName).IsRequired();
                x.Property(l => l.Action).IsRequired();
                x.Property(l => l.CreatorId).IsRequired();
            });

            builder.ConfigureByConvention();
        }
    }
}
