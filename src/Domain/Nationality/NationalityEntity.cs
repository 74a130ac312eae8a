/*
 * Guid-keyed nationality with a required code and name.
 */
using Volo.Abp.Domain.Entities;

namespace Melteria.Masterdata.Nationality;

public class NationalityEntity : Entity<Guid>
{
    public string Code { get; set; } = null!;

    public string Name { get; set; } = null!;
}
