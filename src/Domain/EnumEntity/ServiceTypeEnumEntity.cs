/*
 * Guid-keyed row with one required Name, distinct from ServiceTypeEnum.
 */
using Volo.Abp.Domain.Entities;

namespace Melteria.Masterdata.EnumEntity;

public class ServiceTypeEnumEntity : Entity<Guid>
{
    public string Name { get; set; } = null!;
}
