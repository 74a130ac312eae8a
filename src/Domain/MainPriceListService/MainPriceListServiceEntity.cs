/*
 * Price of one service in a main price list, with both the list and service copies optional.
 */
using Volo.Abp.Domain.Entities;

namespace Melteria.Masterdata.MainPriceListService;

public class MainPriceListServiceEntity : Entity<Guid>
{
    public decimal ServicePrice { get; set; }

    public MainPriceListValueObject? MainPriceList { get; set; }

    public MainPriceListServiceValueObject? Service { get; set; }
}
