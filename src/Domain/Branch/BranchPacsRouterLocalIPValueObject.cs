/*
 * One local router IP string of a branch, with branch id and code.
 */
namespace Melteria.Masterdata.Branch;

public class BranchPacsRouterLocalIPValueObject
{
    public Guid BranchId { get; set; }

    public string BranchCode { get; set; } = null!;

    public string PacsRouterLocalIP { get; set; } = null!;
}
