/*
 * Branch aggregate with required code, name, address, router AE title and map location, plus owned
 * lists of working times, additional info, router IPs, responsible users and price lists, each
 * starting empty so callers can add to them without null checks.
 */
using Melteria.Masterdata.Args.Shared;
using Volo.Abp.Domain.Entities;

namespace Melteria.Masterdata.Branch;

public class BranchEntity : Entity<Guid>
{
    public string Code { get; set; } = null!;

    public string Name { get; set; } = null!;

    public string Address { get; set; } = null!;

    public string PacsRouterAEtitle { get; set; } = null!;

    /// <summary>
    /// Non-null by declaration only; the null! initializer leaves it null until set, so a new
    /// branch must be given a location.
    /// </summary>
    public GeoLocation MapsLocation { get; set; } = null!;

    /// <summary>
    /// Optional single price list, separate from the PriceLists collection.
    /// </summary>
    public BranchPriceListValueObject? DefaultPriceList { get; set; }

    public List<BranchWorkingTimeValueObject> WorkingTimes { get; set; } = [];

    public List<BranchAdditionalInfoValueObject> AdditionalInfo { get; set; } = [];

    public List<BranchPacsRouterLocalIPValueObject> PacsRouterLocalIPs { get; set; } = [];

    public List<BranchPacsRouterRealIPValueObject> PacsRouterRealIPs { get; set; } = [];

    public List<BranchLocalUserValueObject> ResponsiblePersonals { get; set; } = [];

    public List<BranchPriceListValueObject> PriceLists { get; set; } = [];
}
