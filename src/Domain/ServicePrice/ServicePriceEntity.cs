/*
 * Guid-keyed service price record holding only a type string.
 */
using Volo.Abp.Domain.Entities;

namespace Melteria.Masterdata.ServicePrice;

public class ServicePriceEntity : Entity<Guid>
{
    public string Type { get; set; } = null!;
}
