/*
 * Guid-keyed title record that holds only a name.
 */
using Volo.Abp.Domain.Entities;

namespace Melteria.Masterdata.Title;

public class TitleEntity : Entity<Guid>
{
    public string Name { get; set; } = null!;
}
