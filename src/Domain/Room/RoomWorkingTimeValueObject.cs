/*
 * One weekday time span for a room, given as start and end times of day, with the room's id and
 * code.
 */
namespace Melteria.Masterdata.Room;

public class RoomWorkingTimeValueObject
{
    public Guid RoomId { get; set; }

    public string RoomCode { get; set; } = null!;

    public DayOfWeek Day { get; set; }

    public TimeOnly Start { get; set; }

    public TimeOnly End { get; set; }
}
