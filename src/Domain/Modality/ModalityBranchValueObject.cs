/*
 * Branch reference on a modality: id and optional name.
 */
namespace Melteria.Masterdata.Modality;

public class ModalityBranchValueObject
{
    public Guid Id { get; set; }

    public string? Name { get; set; }
}
