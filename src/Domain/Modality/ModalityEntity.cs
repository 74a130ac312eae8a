/*
 * Modality with required code, name and common name and optional room, branch, group and
 * questioner copies; the questioner property keeps its lower-case name as declared.
 */
using Volo.Abp.Domain.Entities;

namespace Melteria.Masterdata.Modality;

public class ModalityEntity : Entity<Guid>
{
    public string Code { get; set; } = null!;

    public string Name { get; set; } = null!;

    public string CommonName { get; set; } = null!;

    public ModalityQuestionerValueObject? modalityQuestionerValueObject { get; set; }

    public ModalityRoomValueObject? Room { get; set; }

    public ModalityBranchValueObject? Branch { get; set; }

    public ModalityGroupValueObject? Group { get; set; }
}
