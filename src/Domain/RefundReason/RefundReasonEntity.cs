/*
 * Guid-keyed refund reason that holds only its text.
 */
using Volo.Abp.Domain.Entities;

namespace Melteria.Masterdata.RefundReason;

public class RefundReasonEntity : Entity<Guid>
{
    public string Text { get; set; } = null!;
}
