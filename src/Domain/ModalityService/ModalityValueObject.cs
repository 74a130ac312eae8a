/*
 * Modality copy on a service link: id and optional name.
 */
namespace Melteria.Masterdata.ModalityService;

public class ModalityValueObject
{
    public Guid Id { get; set; }

    public string? Name { get; set; }
}
