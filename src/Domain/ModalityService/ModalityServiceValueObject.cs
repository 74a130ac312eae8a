/*
 * Service copy on a modality link: id, optional name and exam gender.
 */
using Melteria.Masterdata.Enums;

namespace Melteria.Masterdata.ModalityService;

public class ModalityServiceValueObject
{
    public Guid Id { get; set; }

    public string? Name { get; set; }

    public GenderEnum ExamGender { get; set; }
}
