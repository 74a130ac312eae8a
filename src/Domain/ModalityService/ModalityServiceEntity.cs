/*
 * Link of a service to a modality with an active flag, an integer time consumed and optional
 * copies of both.
 */
using Volo.Abp.Domain.Entities;

namespace Melteria.Masterdata.ModalityService;

public class ModalityServiceEntity : Entity<Guid>
{
    public bool Active { get; set; }

    public int TimeConsumed { get; set; }

    public ModalityServiceValueObject? Service { get; set; }

    public ModalityValueObject? Modality { get; set; }
}
