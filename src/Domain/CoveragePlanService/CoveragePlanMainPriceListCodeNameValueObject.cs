/*
 * Main price list reference by id with optional code and name.
 */
namespace Melteria.Masterdata.CoveragePlanService;

public class CoveragePlanMainPriceListCodeNameValueObject
{
    public Guid Id { get; set; }

    public string? Code { get; set; }

    public string? Name { get; set; }
}
