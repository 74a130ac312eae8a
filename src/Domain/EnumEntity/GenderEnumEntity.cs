/*
 * Guid-keyed row holding one required Name; same shape as the other enum entities.
 */
using Volo.Abp.Domain.Entities;

namespace Melteria.Masterdata.EnumEntity;

public class GenderEnumEntity : Entity<Guid>
{
    public string Name { get; set; } = null!;
}
