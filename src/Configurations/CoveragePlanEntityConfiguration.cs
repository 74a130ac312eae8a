/*
 * Maps a coverage plan aggregate. The plan row sits in one prefixed table, and its single-valued
 * parts (currency, insurance provider, provider category and three related-plan references) are
 * owned values stored on that row. Every collection the plan owns gets an explicitly named table
 * in the same schema, and that collection is loaded and saved through the plan, not on its own.
 * Price lists go two levels deep, with versions inside each entry. Allowed branches, logs and
 * documents link back through an explicit CoveragePlanId foreign key.
 */
using Melteria.Masterdata.CoveragePlan;
using Melteria.Masterdata.CoveragePlanService;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using Volo.Abp.EntityFrameworkCore.Modeling;

namespace Melteria.Masterdata.Configurations;

internal class CoveragePlanEntityConfiguration : IEntityTypeConfiguration<CoveragePlanEntity>
{
    public void Configure(EntityTypeBuilder<CoveragePlanEntity> builder)
    {
        builder.ToTable(MasterdataDbProperties.DbTablePrefix + "CoveragePlans", MasterdataDbProperties.DbSchema);
        builder.HasKey(c => c.Id);

        builder.Property(o => o.Name).IsRequired();

        builder.OwnsOne(o => o.Currency);
        builder.OwnsOne(o => o.InsuranceProvider);
        builder.OwnsOne(o => o.ProviderCategory);
        // The parent, complementary and last complementary references each own a ServiceGroups
        // collection. Each is given its own table, so the groups for the three references are
        // stored apart even though the navigation name is the same.
        builder.OwnsOne(o => o.ParentCoveragePlan,
            b => b.OwnsMany(s => s.ServiceGroups,
                c => { c.ToTable(MasterdataDbProperties.DbTablePrefix + "CoveragePlanParentPlanServiceGroups", MasterdataDbProperties.DbSchema); }));
        builder.OwnsOne(o => o.ComplementaryCoveragePlan,
            b => b.OwnsMany(s => s.ServiceGroups,
                c => { c.ToTable(MasterdataDbProperties.DbTablePrefix + "CoveragePlanComplementaryPlanServiceGroups", MasterdataDbProperties.DbSchema); }));
        builder.OwnsOne(o => o.LastComplementaryCoveragePlan,
            b => b.OwnsMany(s => s.ServiceGroups,
                c => { c.ToTable(MasterdataDbProperties.DbTablePrefix + "CoveragePlanLastComplementaryPlanServiceGroups", MasterdataDbProperties.DbSchema); }));
        // The versions of each price list entry are a collection inside an owned collection, which
        // EF Core cannot find by convention.
        builder.OwnsMany(o => o.PriceLists, b =>
        {
            // Changing any table name here changes the schema and needs a matching migration.
            b.ToTable(MasterdataDbProperties.DbTablePrefix + "CoveragePlanPriceLists", MasterdataDbProperties.DbSchema);
            b.OwnsMany(s => s.CoveragePlanPriceListVersions,
                c => { c.ToTable(MasterdataDbProperties.DbTablePrefix + "CoveragePlanPriceListVersions", MasterdataDbProperties.DbSchema); });
        });
        // Allowed branches copy the plan code and the branch name and active flag onto each row,
        // and all of these are required.
        builder.OwnsMany(b => b.AllowedBranches, c =>
        {
            c.ToTable(MasterdataDbProperties.DbTablePrefix + "CoveragePlanAllowedBranches", MasterdataDbProperties.DbSchema);
            c.Property(s => s.CoveragePlanId).IsRequired();
            // Binds the owner relationship to the entity's own CoveragePlanId property, so the
            // visible property and the foreign key are one column.
            c.WithOwner().HasForeignKey(b => b.CoveragePlanId);
            c.Property(s => s.CoveragePlanCode).IsRequired();
            c.Property(s => s.BranchId).IsRequired();
            c.Property(s => s.BranchName).IsRequired();
            c.Property(s => s.BranchActive).IsRequired();
        });

        // Log rows use the same explicit foreign key pattern as branches. Action, creator and log
        // type must always be present.
        builder.OwnsMany(p => p.CoveragePlanLogs, x =>
        {
            x.ToTable(MasterdataDbProperties.DbTablePrefix + "CoveragePlanLogs", MasterdataDbProperties.DbSchema);
            x.Property(c => c.CoveragePlanId).IsRequired();
            x.WithOwner().HasForeignKey(c => c.CoveragePlanId);
            x.Property(c => c.CoveragePlanCode).IsRequired();
            x.Property(c => c.CoveragePlanName).IsRequired();
            x.Property(c => c.Action).IsRequired();
            x.Property(c => c.CreatorId).IsRequired();
            x.Property(c => c.LogType).IsRequired();
        });

        builder.OwnsMany(r => r.Documents, x =>
        {
            x.ToTable(MasterdataDbProperties.DbTablePrefix + "CoveragePlanDocuments", MasterdataDbProperties.DbSchema);
            x.Property(s => s.CoveragePlanId).IsRequired();
            // Documents link to their plan through CoveragePlanId. Text and Description are
            // non-nullable.
            x.WithOwner().HasForeignKey(s => s.CoveragePlanId);
            x.Property(s => s.Text).IsRequired();
            x.Property(s => s.Description).IsRequired();
        });

        // Adds ABP's conventional mappings for the plan's inherited base properties.
        builder.ConfigureByConvention();
    }
}
