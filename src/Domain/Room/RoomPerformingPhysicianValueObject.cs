/*
 * Ties a user's id and full name to a room by its id.
 */
namespace Melteria.Masterdata.Room;

public class RoomPerformingPhysicianValueObject
{
    public Guid RoomId { get; set; }

    public Guid UserId { get; set; }

    public string UserFullName { get; set; } = null!;
}
