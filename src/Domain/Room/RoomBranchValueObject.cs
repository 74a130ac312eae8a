/*
 * Branch reference held by a room, carrying only the branch id.
 */
namespace Melteria.Masterdata.Room;

public class RoomBranchValueObject
{
    public Guid BranchId { get; set; }
}
