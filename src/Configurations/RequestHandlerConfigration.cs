/*
 * Maps request type handler records to a prefixed table with NOT NULL columns for handler type,
 * request type and branch. Their handler entries are an owned collection stored in a separate
 * prefixed table. Each entry row links to its parent record through RequestTypeId, so entries are
 * loaded, saved and deleted together with that record.
 */
using Melteria.Masterdata.RequestPortal;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using Volo.Abp.EntityFrameworkCore.Modeling;

namespace Melteria.Masterdata.Configurations
{
    public class RequestHandlerConfigration : IEntityTypeConfiguration<RequestTypeHandlerEntity>
    {
        public void Configure(EntityTypeBuilder<RequestTypeHandlerEntity> builder)
        {
            builder.ToTable(MasterdataDbProperties.DbTablePrefix + "RequestTypeHandler", MasterdataDbProperties.DbSchema);
            // PK
            builder.HasKey(p => p.Id);
            // Properties 
            builder.Property(s => s.RequestHandlerType).IsRequired();
            builder.Property(s => s.RequestType).IsRequired();
            builder.Property(s => s.BranchId).IsRequired();

            // Index
            builder.HasIndex(p => p.Id);

            // Childs 
            builder.OwnsMany(
                b => b.requestHandlerValueObject,
                c =>
                {
                    // Relational Data
                    c.ToTable(MasterdataDbProperties.DbTablePrefix + "RequestHandlersVO", MasterdataDbProperties.DbSchema);
                    // Foreign
                    c.Property(s => s.HandlerName).IsRequired();
                    // RequestTypeId holds the owning record's Id. Because entries are owned, they
                    // are never tracked apart from their parent record.
                    c.WithOwner().HasForeignKey(b => b.RequestTypeId);

                    // Major Properties
                    c.Property(s => s.RequestTypeId).IsRequired(); // Parent Id 
                    c.Property(s => s.HandlerId).IsRequired();
                    c.Property(s => s.HandlerName).IsRequired();
                }
            );

            // ConfigureByConvention adds ABP's standard mappings for the entity's base members
            // once the explicit configuration is in place.
            builder.ConfigureByConvention();
        }
    }
}
