/*
 * Guid-keyed service type record with a code and a name.
 */
using Volo.Abp.Domain.Entities;

namespace Melteria.Masterdata.ServiceType;

public class ServiceTypeEntity : Entity<Guid>
{
    public string Code { get; set; } = null!;

    public string Name { get; set; } = null!;
}
