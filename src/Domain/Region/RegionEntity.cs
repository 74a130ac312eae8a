/*
 * Region record with its own name and optional country, state and city copies, each an id with a
 * name.
 */
using Volo.Abp.Domain.Entities;

namespace Melteria.Masterdata.Region;

public class RegionEntity : Entity<Guid>
{
    public string RegionName { get; set; } = null!;

    public RegionCountryValueObject? Country { get; set; }

    public RegionStateValueObject? State { get; set; }

    public RegionCityValueObject? City { get; set; }
}
