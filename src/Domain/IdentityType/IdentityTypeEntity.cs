/*
 * Guid-keyed identity type with a required code and name.
 */
using Volo.Abp.Domain.Entities;

namespace Melteria.Masterdata.IdentityType;

public class IdentityTypeEntity : Entity<Guid>
{
    public string Code { get; set; } = null!;

    public string Name { get; set; } = null!;
}
