/*
 * Branch a coverage plan permits, storing plan id and code with the branch's id, name and active
 * flag.
 */
namespace Melteria.Masterdata.CoveragePlan;

public class CoveragePlanAllowedBranchValueObject
{
    public Guid CoveragePlanId { get; set; }

    public string CoveragePlanCode { get; set; } = null!;

    public Guid BranchId { get; set; }

    public string BranchName { get; set; } = null!;

    public bool BranchActive { get; set; }
}
