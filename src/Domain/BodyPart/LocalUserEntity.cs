/*
 * Guid-keyed user with optional name, e-mail and tenant id, holding a list of logs that starts
 * empty.
 */
using Volo.Abp.Domain.Entities;

namespace Melteria.Masterdata.BodyPart;

public class LocalUserEntity : Entity<Guid>
{
    public string? UserName { get; set; }

    public string? Email { get; set; }

    public Guid? TenantId { get; set; }

    public List<LocalUserLog> Logs { get; set; } = [];
}
