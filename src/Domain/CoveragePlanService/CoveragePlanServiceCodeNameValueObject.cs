/*
 * Service copy on a coverage-plan service line: id, required code and name, and a ServiceTypeEnum
 * kind.
 */
using Melteria.Masterdata.Enums;

namespace Melteria.Masterdata.CoveragePlanService;

public class CoveragePlanServiceCodeNameValueObject
{
    public Guid Id { get; set; }

    public string Code { get; set; } = null!;

    public string Name { get; set; } = null!;

    public ServiceTypeEnum ServiceType { get; set; }
}
