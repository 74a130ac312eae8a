/*
 * Branch reference by id with optional code and name copies.
 */
namespace Melteria.Masterdata.CoveragePlan;

public class CoveragePlanBranchValueObject
{
    public Guid Id { get; set; }

    public string? Code { get; set; }

    public string? Name { get; set; }
}
