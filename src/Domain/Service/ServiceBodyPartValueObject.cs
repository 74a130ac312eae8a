/*
 * Body part entry on a service, copying the service's id and code and the body part's id, code and
 * name.
 */
namespace Melteria.Masterdata.Service;

public class ServiceBodyPartValueObject
{
    public Guid ServiceId { get; set; }

    public string ServiceCode { get; set; } = null!;

    public Guid BodyPartId { get; set; }

    public string BodyPartCode { get; set; } = null!;

    public string BodyPartName { get; set; } = null!;
}
