/*
 * One real router IP string of a branch, with branch id and code.
 */
namespace Melteria.Masterdata.Branch;

public class BranchPacsRouterRealIPValueObject
{
    public Guid BranchId { get; set; }

    public string BranchCode { get; set; } = null!;

    public string PacsRouterRealIP { get; set; } = null!;
}
