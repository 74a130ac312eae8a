/*
 * Price list reference by id, with optional code and name copies.
 */
namespace Melteria.Masterdata.Branch;

public class BranchPriceListValueObject
{
    public Guid PriceListId { get; set; }

    public string? PriceListCode { get; set; }

    public string? PriceListName { get; set; }
}
