/*
 * A branch's opening span on one weekday, from Start to End as times of day.
 */
namespace Melteria.Masterdata.Branch;

public class BranchWorkingTimeValueObject
{
    public Guid BranchId { get; set; }

    public string BranchCode { get; set; } = null!;

    public DayOfWeek Day { get; set; }

    public TimeOnly Start { get; set; }

    public TimeOnly End { get; set; }
}
