// Stand-in for Volo.Abp.EntityFrameworkCore.DistributedEvents (not served here): a distributed event
// stored by the inbox when it is received.
namespace Volo.Abp.EntityFrameworkCore.DistributedEvents;

public class IncomingEventRecord
{
    public Guid Id { get; set; }

    public string MessageId { get; set; } = null!;

    public string EventName { get; set; } = null!;

    public byte[] EventData { get; set; } = null!;

    public DateTime CreationTime { get; set; }
}
