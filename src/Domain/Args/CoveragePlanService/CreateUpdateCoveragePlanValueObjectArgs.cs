/*
 * Same two ids as the services variant, passed to CoveragePlanUpdateAsync.
 */
namespace Melteria.Masterdata.Args.CoveragePlanService;

public class CreateUpdateCoveragePlanValueObjectArgs
{
    public Guid ServiceId { get; set; }

    public Guid MainPriceListId { get; set; }
}
