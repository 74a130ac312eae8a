/*
 * Log entry for a coverage plan: copies of its id, code and name, the action text, the creator's
 * id and a log type string.
 */
namespace Melteria.Masterdata.CoveragePlan;

public class CoveragePlanLogValueObject
{
    public Guid CoveragePlanId { get; set; }

    public string CoveragePlanCode { get; set; } = null!;

    public string CoveragePlanName { get; set; } = null!;

    public string Action { get; set; } = null!;

    public Guid CreatorId { get; set; }

    public string LogType { get; set; } = null!;
}
