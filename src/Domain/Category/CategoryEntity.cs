/*
 * Guid-keyed category with a required code and name.
 */
using Volo.Abp.Domain.Entities;

namespace Melteria.Masterdata.Category;

public class CategoryEntity : Entity<Guid>
{
    public string Code { get; set; } = null!;

    public string Name { get; set; } = null!;
}
