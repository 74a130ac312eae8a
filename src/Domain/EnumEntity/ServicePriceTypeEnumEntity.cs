/*
 * Guid-keyed entity storing a single required Name value.
 */
using Volo.Abp.Domain.Entities;

namespace Melteria.Masterdata.EnumEntity;

public class ServicePriceTypeEnumEntity : Entity<Guid>
{
    public string Name { get; set; } = null!;
}
