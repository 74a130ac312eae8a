// Stand-in for Volo.Abp.EntityFrameworkCore.DistributedEvents (not served here): maps the outbox and
// inbox tables.
using Microsoft.EntityFrameworkCore;

namespace Volo.Abp.EntityFrameworkCore.DistributedEvents;

public static class EventOutboxModelBuilderExtensions
{
    /// <summary>
    /// ABP's mappings also call ConfigureByConvention; these set only the table names, required
    /// columns, lengths and indexes.
    /// </summary>
    public static void ConfigureEventOutbox(this ModelBuilder builder)
    {
        builder.Entity<OutgoingEventRecord>(b =>
        {
            b.ToTable("AbpEventOutbox");
            b.Property(x => x.EventName).IsRequired().HasMaxLength(256);
            b.Property(x => x.EventData).IsRequired();
            b.HasIndex(x => x.CreationTime);
        });
    }

    public static void ConfigureEventInbox(this ModelBuilder builder)
    {
        builder.Entity<IncomingEventRecord>(b =>
        {
            b.ToTable("AbpEventInbox");
            b.Property(x => x.MessageId).IsRequired().HasMaxLength(128);
            b.Property(x => x.EventName).IsRequired().HasMaxLength(256);
            b.Property(x => x.EventData).IsRequired();
            b.HasIndex(x => x.MessageId);
        });
    }
}
