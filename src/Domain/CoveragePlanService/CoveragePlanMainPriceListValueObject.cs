/*
 * Main price list name and code, both required, with no id.
 */
namespace Melteria.Masterdata.CoveragePlanService;

public class CoveragePlanMainPriceListValueObject
{
    public string Name { get; set; } = null!;

    public string Code { get; set; } = null!;
}
