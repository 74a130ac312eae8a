/*
 * Room reference on a modality: id and optional name.
 */
namespace Melteria.Masterdata.Modality;

public class ModalityRoomValueObject
{
    public Guid Id { get; set; }

    public string? Name { get; set; }
}
