/*
 * Coverage plan reference with its id, a main id and a list of service groups.
 */
namespace Melteria.Masterdata.CoveragePlanService;

public class CoveragePlanValueObject
{
    public Guid Id { get; set; }

    public Guid MainId { get; set; }

    public List<CoveragePlanServiceGroupValueObject> ServiceGroups { get; set; } = [];
}
