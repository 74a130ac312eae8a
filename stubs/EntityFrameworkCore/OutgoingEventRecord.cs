// Stand-in for Volo.Abp.EntityFrameworkCore.DistributedEvents (not served here): a distributed event
// stored by the outbox before it is published.
namespace Volo.Abp.EntityFrameworkCore.DistributedEvents;

public class OutgoingEventRecord
{
    public Guid Id { get; set; }

    public string EventName { get; set; } = null!;

    public byte[] EventData { get; set; } = null!;

    public DateTime CreationTime { get; set; }
}
