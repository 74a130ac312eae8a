/*
 * Maps rooms to a prefixed Rooms table along with their owned data: one Branch value stored inside
 * the room row, plus working times and performing physicians, each kept in its own prefixed table
 * and linked back by RoomId. As owned types, these have no DbSet of their own and are loaded and
 * saved only through their room.
 */
using Melteria.Masterdata.Room;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using Volo.Abp.EntityFrameworkCore.Modeling;

namespace Melteria.Masterdata.Configurations;

internal class RoomEntityConfiguration : IEntityTypeConfiguration<RoomEntity>
{
    public void Configure(EntityTypeBuilder<RoomEntity> builder)
    {
        builder.ToTable(MasterdataDbProperties.DbTablePrefix + "Rooms", MasterdataDbProperties.DbSchema);
        builder.HasKey(r => r.Id);
        builder.Property(r => r.Code).IsRequired();
        builder.Property(r => r.Name).IsRequired();
        builder.Property(r => r.TargetCash).IsRequired();
        builder.Property(r => r.TargetContracts).IsRequired();
        builder.Property(r => r.TargetInsurance).IsRequired();
        builder.Property(r => r.TargetCopayment).IsRequired();
        builder.Property(r => r.MaxCapcityPerHour).IsRequired();
        // Branch gets no table of its own; EF Core stores its properties as extra columns of the
        // Rooms table, named by default with the navigation name as prefix.
        builder.OwnsOne(x => x.Branch);
        builder.OwnsMany(r => r.WorkingTimes, w =>
        {
            // RoomId is the foreign key to the owning room; no key is set for these rows, so EF
            // Core derives the key of each working-time row itself.
            w.ToTable(MasterdataDbProperties.DbTablePrefix + "RoomWorkingTimes", MasterdataDbProperties.DbSchema);
            w.Property(s => s.RoomId).IsRequired();
            w.WithOwner().HasForeignKey(s => s.RoomId);
            w.Property(s => s.RoomCode).IsRequired();
            w.Property(s => s.Day).IsRequired();
            w.Property(s => s.Start).IsRequired();
            w.Property(s => s.End).IsRequired();
        });
        builder.OwnsMany(r => r.PerformingPhysicians, w =>
        {
            w.ToTable(MasterdataDbProperties.DbTablePrefix + "RoomPerformingPhysicians", MasterdataDbProperties.DbSchema);
            w.Property(s => s.RoomId).IsRequired();
            w.WithOwner().HasForeignKey(s => s.RoomId);
            w.Property(s => s.UserId).IsRequired();
            w.Property(s => s.UserFullName).IsRequired();
        });
        builder.ConfigureByConvention();
    }
}
