/*
 * Entry on a service that names another required service by id, code and name.
 */
namespace Melteria.Masterdata.Service;

public class AdditionalRequiredServicesValueObject
{
    public Guid ServiceId { get; set; }

    public Guid AdditionalRequiredServiceId { get; set; }

    public string Code { get; set; } = null!;

    public string Name { get; set; } = null!;
}
