/*
 * Price list reference on a coverage plan, carrying its own list of classified versions, empty by
 * default.
 */
namespace Melteria.Masterdata.CoveragePlan;

public class CoveragePlanPriceListValueObject
{
    public Guid Id { get; set; }

    public string? Code { get; set; }

    public string? Name { get; set; }

    public List<CoveragePlanPriceListVersionValueObject> CoveragePlanPriceListVersions { get; set; } = [];
}
