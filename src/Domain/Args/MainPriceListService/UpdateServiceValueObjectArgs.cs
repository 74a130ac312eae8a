/*
 * Pairs an id with a replacement service value for UpdateMainPriceListsServiceAsync.
 */
using Melteria.Masterdata.MainPriceListService;

namespace Melteria.Masterdata.Args.MainPriceListService;

public class UpdateServiceValueObjectArgs
{
    public Guid Id { get; set; }

    public MainPriceListServiceValueObject Service { get; set; } = null!;
}
