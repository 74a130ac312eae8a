/*
 * Guid-keyed service group with a code and a name.
 */
using Volo.Abp.Domain.Entities;

namespace Melteria.Masterdata.ServiceGroup;

public class ServiceGroupEntity : Entity<Guid>
{
    public string Code { get; set; } = null!;

    public string Name { get; set; } = null!;
}
