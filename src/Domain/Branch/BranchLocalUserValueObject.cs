/*
 * User attached to a branch, with the branch id and code and the user name copied in.
 */
namespace Melteria.Masterdata.Branch;

public class BranchLocalUserValueObject
{
    public Guid BranchId { get; set; }

    public string BranchCode { get; set; } = null!;

    public Guid UserId { get; set; }

    public string UserName { get; set; } = null!;
}
