/*
 * Maps the branch entity and the data it owns onto the Masterdata schema, with every table name
 * built from the shared prefix. Scalar columns are marked required, and the map location is stored
 * as a two-element float array. The default price list is embedded as a single owned value. Each
 * owned collection gets its own table, with rows tied back to their branch through BranchId. ABP
 * conventions are applied once all the explicit mapping is in place.
 */
using Melteria.Masterdata.Args.Shared;
using Melteria.Masterdata.Branch;
using Volo.Abp.EntityFrameworkCore.Modeling;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace Melteria.Masterdata.Configurations;

internal class BranchEntityConfiguration : IEntityTypeConfiguration<BranchEntity>
{
    public void Configure(EntityTypeBuilder<BranchEntity> builder)
    {
        builder.ToTable(MasterdataDbProperties.DbTablePrefix + "Branches", MasterdataDbProperties.DbSchema);

        builder.HasKey(c => c.Id);
        builder.Property(b => b.Code).IsRequired();
        builder.Property(b => b.Name).IsRequired();
        builder.Property(b => b.Address).IsRequired();
        builder.Property(b => b.PacsRouterAEtitle).IsRequired();

        // The location is written as {Longitude, Latitude} and read back as GeoLocation(element 1,
        // element 0), so the stored order is reversed on load. For example, longitude 28.9 and
        // latitude 41.0 are stored as {28.9, 41.0} and read back as GeoLocation(41.0, 28.9). A
        // null array, or one with fewer than two elements, becomes GeoLocation(0, 0) instead of
        // failing.
        builder.Property(e => e.MapsLocation)
        .IsRequired()
        .HasConversion(
            v => new double[] { v.Longitude, v.Latitude },
            v => (v == null || v.Length < 2) ? new GeoLocation(0, 0) : new GeoLocation(v[1], v[0]))
        .HasColumnType("float[]");

        // Under EF Core's default for a single owned type, the price list's columns are stored in
        // the Branches table rather than in a table of their own.
        builder.OwnsOne(b => b.DefaultPriceList);

        // Working-time rows live in their own table, and each row also carries the branch code
        // next to the BranchId key.
        builder.OwnsMany(b => b.WorkingTimes, w =>
        {
            w.ToTable(MasterdataDbProperties.DbTablePrefix + "BranchWorkingTimes", MasterdataDbProperties.DbSchema);
            w.Property(s => s.BranchId).IsRequired();
            // The declared BranchId property is used as the foreign key back to the owning branch,
            // rather than a key EF would otherwise generate.
            w.WithOwner().HasForeignKey(s => s.BranchId);
            w.Property(s => s.BranchCode).IsRequired();
            w.Property(s => s.Day).IsRequired();
            w.Property(s => s.Start).IsRequired();
            w.Property(s => s.End).IsRequired();
        });

        builder.OwnsMany(b => b.AdditionalInfo, c =>
        {
            c.ToTable(MasterdataDbProperties.DbTablePrefix + "BranchAdditionalInfo", MasterdataDbProperties.DbSchema);
            c.Property(s => s.BranchId).IsRequired();
            c.WithOwner().HasForeignKey(b => b.BranchId);
            c.Property(s => s.BranchCode).IsRequired();
            c.Property(s => s.AdditionalInfoTypeId).IsRequired();
            c.Property(s => s.AdditionalInfoTypeName).IsRequired();
            c.Property(s => s.AdditionalInfoValue).IsRequired();
            c.Property(s => s.Obligatoriness).IsRequired();
        });

        builder.OwnsMany(b => b.PacsRouterLocalIPs, w =>
        {
            w.ToTable(MasterdataDbProperties.DbTablePrefix + "PacsRouterLocalIPs", MasterdataDbProperties.DbSchema);
            w.Property(s => s.BranchId).IsRequired();
            w.WithOwner().HasForeignKey(s => s.BranchId);
            w.Property(s => s.BranchCode).IsRequired();
            w.Property(s => s.PacsRouterLocalIP).IsRequired();
        });

        builder.OwnsMany(b => b.PacsRouterRealIPs, w =>
        {
            w.ToTable(MasterdataDbProperties.DbTablePrefix + "PacsRouterRealIPs", MasterdataDbProperties.DbSchema);
            w.Property(s => s.BranchId).IsRequired();
            w.WithOwner().HasForeignKey(s => s.BranchId);
            w.Property(s => s.BranchCode).IsRequired();
            w.Property(s => s.PacsRouterRealIP).IsRequired();
        });

        builder.OwnsMany(b => b.ResponsiblePersonals, w =>
        {
            w.ToTable(MasterdataDbProperties.DbTablePrefix + "BranchResponsiblePersonals", MasterdataDbProperties.DbSchema);
            w.Property(s => s.BranchId).IsRequired();
            w.WithOwner().HasForeignKey(s => s.BranchId);
            w.Property(s => s.BranchCode).IsRequired();
            w.Property(s => s.UserId).IsRequired();
            w.Property(s => s.UserName).IsRequired();
        });

        // This runs last, so ABP's convention-based mapping for inherited base properties is added
        // on top of the explicit setup above.
        builder.ConfigureByConvention();
    }
}
