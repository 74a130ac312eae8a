/*
 * Id and name of a modality for UpdateModalityValueObjectAsync.
 */
namespace Melteria.Masterdata.Args.ModalityService;

public class ModalityServiceModalityValueObjectArgs
{
    public Guid Id { get; set; }

    public string Name { get; set; } = null!;
}
