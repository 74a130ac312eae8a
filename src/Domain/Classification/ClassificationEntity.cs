/*
 * Guid-keyed classification with a required code and name.
 */
using Volo.Abp.Domain.Entities;

namespace Melteria.Masterdata.Classification;

public class ClassificationEntity : Entity<Guid>
{
    public string Code { get; set; } = null!;

    public string Name { get; set; } = null!;
}
