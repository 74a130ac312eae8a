/*
 * Coverage plan copy with id, optional code and name, and a lock-synchronization flag.
 */
namespace Melteria.Masterdata.CoveragePlanService;

public class CoveragePlanCodeNameValueObject
{
    public Guid Id { get; set; }

    public string? Code { get; set; }

    public string? Name { get; set; }

    public bool LockSynchronization { get; set; }
}
