/*
 * Room record with a code, a name, four decimal targets and a whole-number hourly capacity, plus
 * an optional branch reference and lists of working times and performing physicians, both starting
 * empty.
 */
using Volo.Abp.Domain.Entities;

namespace Melteria.Masterdata.Room;

public class RoomEntity : Entity<Guid>
{
    public string Code { get; set; } = null!;

    public string Name { get; set; } = null!;

    public decimal TargetCash { get; set; }

    public decimal TargetContracts { get; set; }

    public decimal TargetInsurance { get; set; }

    public decimal TargetCopayment { get; set; }

    public int MaxCapcityPerHour { get; set; }

    public RoomBranchValueObject? Branch { get; set; }

    public List<RoomWorkingTimeValueObject> WorkingTimes { get; set; } = [];

    public List<RoomPerformingPhysicianValueObject> PerformingPhysicians { get; set; } = [];
}
