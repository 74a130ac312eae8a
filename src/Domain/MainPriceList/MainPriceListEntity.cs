/*
 * Main price list with a required code and name and a log list that starts empty.
 */
using Volo.Abp.Domain.Entities;

namespace Melteria.Masterdata.MainPriceList;

public class MainPriceListEntity : Entity<Guid>
{
    public string Code { get; set; } = null!;

    public string Name { get; set; } = null!;

    public List<MainPriceListLogValueObject> MainPriceListLogs { get; set; } = [];
}
