/*
 * Per-branch record that pairs request handler type and request type strings with a list of
 * handler entries, which starts empty.
 */
using Volo.Abp.Domain.Entities;

namespace Melteria.Masterdata.RequestPortal;

public class RequestTypeHandlerEntity : Entity<Guid>
{
    public string RequestHandlerType { get; set; } = null!;

    public string RequestType { get; set; } = null!;

    public Guid BranchId { get; set; }

    public List<RequestHandlerValueObject> requestHandlerValueObject { get; set; } = [];
}
