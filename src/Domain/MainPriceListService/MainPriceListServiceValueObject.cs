/*
 * Service copy on a main price list line: id, optional name and code, and service kind.
 */
using Melteria.Masterdata.Enums;

namespace Melteria.Masterdata.MainPriceListService;

public class MainPriceListServiceValueObject
{
    public Guid Id { get; set; }

    public string? Name { get; set; }

    public string? Code { get; set; }

    public ServiceTypeEnum ServiceType { get; set; }
}
