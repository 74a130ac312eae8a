/*
 * Guid-keyed cancel reason holding a single required text.
 */
using Volo.Abp.Domain.Entities;

namespace Melteria.Masterdata.CancelReason;

public class CancelReasonEntity : Entity<Guid>
{
    public string Text { get; set; } = null!;
}
