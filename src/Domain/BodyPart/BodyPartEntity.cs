/*
 * Guid-keyed body part with a required code and name.
 */
using Volo.Abp.Domain.Entities;

namespace Melteria.Masterdata.BodyPart;

public class BodyPartEntity : Entity<Guid>
{
    public string Code { get; set; } = null!;

    public string Name { get; set; } = null!;
}
