/*
 * Guid-keyed modality group holding only a required name.
 */
using Volo.Abp.Domain.Entities;

namespace Melteria.Masterdata.ModalityGroup;

public class ModalityGroupEntity : Entity<Guid>
{
    public string Name { get; set; } = null!;
}
