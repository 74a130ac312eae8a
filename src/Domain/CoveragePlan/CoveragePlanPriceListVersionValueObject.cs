/*
 * Price-list version classified by one CoveragePlanPriceListVersionType value.
 */
namespace Melteria.Masterdata.CoveragePlan;

public class CoveragePlanPriceListVersionValueObject
{
    public CoveragePlanPriceListVersionType ClassifiedAs { get; set; }
}
