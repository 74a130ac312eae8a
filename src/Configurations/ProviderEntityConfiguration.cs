/*
 * Maps the provider aggregate to its EF Core tables. The provider row lives in one prefixed table,
 * and its Address and ContractFile are owned single values stored as columns of that same row. Six
 * owned collections each get their own prefixed table in the module schema, and two of them own a
 * further nested collection. Every child table links back to its owner through an explicit foreign
 * key column. Because these are owned types, EF Core loads, saves and deletes child rows together
 * with their owning provider rather than as independent entities.
 */
using Melteria.Masterdata.Provider;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using Volo.Abp.EntityFrameworkCore.Modeling;

namespace Melteria.Masterdata.Configurations;

public class ProviderEntityConfiguration : IEntityTypeConfiguration<ProviderEntity>
{
    public void Configure(EntityTypeBuilder<ProviderEntity> builder)
    {
        // Each table name is the module prefix joined to a fixed suffix. With a hypothetical
        // prefix "Md" this would give "MdProviders". Every table configured in this method goes
        // into the same DbSchema.
        builder.ToTable(MasterdataDbProperties.DbTablePrefix + "Providers", MasterdataDbProperties.DbSchema);

        // Primary Key
        builder.HasKey(o => o.Id);

        // Major Properties
        builder.Property(o => o.Name).IsRequired();
        // IsRequired makes each of these columns NOT NULL in the schema, so a null in any of them
        // fails when the provider is saved.
        builder.Property(o => o.Code).IsRequired();
        builder.Property(o => o.TaxId).IsRequired();
        builder.Property(o => o.ShowInListIfNotActive).IsRequired();
        builder.Property(o => o.ERPIntegrationCode).IsRequired();
        builder.Property(o => o.EinvoiceIntegrationCode).IsRequired();

        // Address
        builder.OwnsOne(o => o.Address);

        // Contract File
        builder.OwnsOne(o => o.ContractFile);

        // Childs: AdditionalInfo
        builder.OwnsMany(
            b => b.AdditionalInfo,
            c =>
            {
                // Owned collections are stored outside the provider table, and naming the table
                // here replaces the name EF Core would otherwise derive for it.
                c.ToTable(MasterdataDbProperties.DbTablePrefix + "ProviderAdditionalInfo", MasterdataDbProperties.DbSchema);

                // Foreign Key
                c.Property(s => s.ProviderId).IsRequired();
                // ProviderId is both a mapped column and the link to the owning provider. As the
                // owner's foreign key, it is filled from the parent when rows are added through
                // the collection.
                c.WithOwner().HasForeignKey(b => b.ProviderId);

                // Major Properties
                c.Property(s => s.ProviderCode).IsRequired();
                c.Property(s => s.AdditionalInfoTypeId).IsRequired();
                c.Property(s => s.AdditionalInfoTypeName).IsRequired();
                c.Property(s => s.AdditionalInfoValue).IsRequired();
                c.Property(s => s.Obligatoriness).IsRequired();
            }
        );

        // Childs: ProviderLogs
        builder.OwnsMany(
            p => p.ProviderLogsList,
            x =>
            {
                // Log entries are rows owned by the provider, so they are loaded and removed along
                // with it rather than queried on their own.
                x.ToTable(MasterdataDbProperties.DbTablePrefix + "ProviderLogs", MasterdataDbProperties.DbSchema);

                // Foreign Key
                x.Property(l => l.ProviderId).IsRequired();
                x.WithOwner().HasForeignKey(l => l.ProviderId);

                // Major Properties
                x.Property(l => l.ProviderCode).IsRequired();
                x.Property(l => l.ProviderName).IsRequired();
                x.Property(l => l.LogAction).IsRequired();
                // CreatorId is stored as a NOT NULL column, so every log row must carry it when
                // saved.
                x.Property(l => l.CreatorId).IsRequired();
            }
        );

        // Childs: BranchPortalData
        builder.OwnsMany(
            b => b.BranchPortalData,
            c =>
            {
                // Relational Data
                c.ToTable(MasterdataDbProperties.DbTablePrefix + "ProviderBranchPortalData", MasterdataDbProperties.DbSchema);

                // Foreign Key
                c.Property(s => s.ProviderId).IsRequired();
                // Branch portal rows use the same ProviderId link as the other child collections.
                c.WithOwner().HasForeignKey(b => b.ProviderId);

                // Major Properties
                c.Property(s => s.BranchId).IsRequired();
                c.Property(s => s.BranchName).IsRequired();

                // Primary Key
                c.HasKey(s => s.Id);

                // Childs : BranchPortalDataValueObject
                c.OwnsMany(d => d.PortalData, p =>
                {
                    // Relational Data
                    p.ToTable(MasterdataDbProperties.DbTablePrefix + "BranchPortalData", MasterdataDbProperties.DbSchema);
                    p.Property(b => b.ProviderBranchPortalDataId).IsRequired();

                    // PortalData rows belong to a branch portal row, not directly to the provider.
                    // Their single foreign key column therefore points at the Id-only key declared
                    // on the enclosing branch builder, and a one-column foreign key can only match
                    // a one-column principal key.
                    p.WithOwner().HasForeignKey(b => b.ProviderBranchPortalDataId);


                    // Both credential columns are NOT NULL, so each portal entry must carry a user
                    // name and a password.
                    p.Property(b => b.UserName).IsRequired();
                    p.Property(b => b.Password).IsRequired();
                });
            }
        );

        // Childs: ResponsibleSales
        builder.OwnsMany(
            r => r.ResponsibleSales,
            x =>
            {
                // Responsible sales entries get their own prefixed table, tied to the provider
                // through ProviderId.
                x.ToTable($"{MasterdataDbProperties.DbTablePrefix}ProviderResponsibleSales", MasterdataDbProperties.DbSchema);

                // Foreign Key
                x.Property(s => s.ProviderId).IsRequired();
                x.WithOwner().HasForeignKey(s => s.ProviderId);

                // Major Properties
                x.Property(s => s.UserId).IsRequired();
                x.Property(s => s.UserFullName).IsRequired();
            }
        );

        // Childs: Documents
        builder.OwnsMany(r => r.Documents,
            x =>
            {
                // Documents follow the same pattern: a separate prefixed table keyed back to the
                // provider through ProviderId.
                x.ToTable($"{MasterdataDbProperties.DbTablePrefix}ProviderDocuments", MasterdataDbProperties.DbSchema);

                // Foreign Key
                x.Property(d => d.ProviderId).IsRequired();
                x.WithOwner().HasForeignKey(d => d.ProviderId);

                // Major Properties
                x.Property(d => d.Text).IsRequired();
                x.Property(d => d.Description).IsRequired();
            });

        // Childs: ExtraInputs
        builder.OwnsMany(r => r.ExtraInputs, x =>
        {
            // Extra inputs declare Id as their key further down, which the nested DDLOptions
            // foreign key relies on.
            x.ToTable($"{MasterdataDbProperties.DbTablePrefix}ProviderExtraInputs", MasterdataDbProperties.DbSchema);

            // Foreign Key
            x.Property(e => e.ProviderId).IsRequired();
            x.WithOwner().HasForeignKey(e => e.ProviderId);

            // Major Properties
            x.Property(e => e.ProviderName).IsRequired();
            x.Property(e => e.FieldName).IsRequired();
            x.Property(e => e.FieldType).IsRequired();

            // Primary Key
            x.HasKey(e => e.Id);

            // Childs: DDLOption
            x.OwnsMany(e => e.DDLOptions, d =>
            {
                d.ToTable($"{MasterdataDbProperties.DbTablePrefix}ExtraInputDDLOptions", MasterdataDbProperties.DbSchema);

                // Primary Key
                d.HasKey(e => e.Id);

                // Foreign Key
                d.Property(o => o.ProviderExtraInputId).IsRequired();
                // ProviderExtraInputId alone references an extra input row, matching that row's
                // Id-only key. DDLOption rows also use their own Id as key.
                d.WithOwner().HasForeignKey(o => o.ProviderExtraInputId);


                // Major Properties
                d.Property(o => o.OptionId).IsRequired();
                d.Property(o => o.OptionValue).IsRequired();
            });
        });

        // ConfigureByConvention adds ABP's standard mappings for whichever ABP base members the
        // provider entity has, on top of the explicit configuration above.
        builder.ConfigureByConvention();
    }
}
