/*
 * Service and main price list ids passed to ServicesUpdateAsync.
 */
namespace Melteria.Masterdata.Args.CoveragePlanService;

public class CreateUpdateCoveragePlanServiceValueObjectArgs
{
    public Guid ServiceId { get; set; }

    public Guid MainPriceListId { get; set; }
}
