/*
 * Links a request type id to a handler's id and name.
 */
namespace Melteria.Masterdata.RequestPortal;

public class RequestHandlerValueObject
{
    public Guid RequestTypeId { get; set; }

    public Guid HandlerId { get; set; }

    public string HandlerName { get; set; } = null!;
}
