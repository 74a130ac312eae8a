/*
 * Id and name passed to the modality repository's room and branch updates.
 */
namespace Melteria.Masterdata.Args.Modality;

public class ModalityValueObjectArgs
{
    public Guid Id { get; set; }

    public string Name { get; set; } = null!;
}
