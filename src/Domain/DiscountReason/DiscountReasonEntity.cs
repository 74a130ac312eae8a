/*
 * Guid-keyed discount reason holding a single required text.
 */
using Volo.Abp.Domain.Entities;

namespace Melteria.Masterdata.DiscountReason;

public class DiscountReasonEntity : Entity<Guid>
{
    public string Text { get; set; } = null!;
}
