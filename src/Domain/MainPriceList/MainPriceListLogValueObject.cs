/*
 * Log entry for a main price list: copies of its id, code and name, the action and the creator id.
 */
namespace Melteria.Masterdata.MainPriceList;

public class MainPriceListLogValueObject
{
    public Guid MainPriceListId { get; set; }

    public string MainPriceListCode { get; set; } = null!;

    public string MainPriceListName { get; set; } = null!;

    public string Action { get; set; } = null!;

    public Guid CreatorId { get; set; }
}
