/*
 * City with a required name and optional country and state copies, each holding just a name.
 */
using Volo.Abp.Domain.Entities;

namespace Melteria.Masterdata.City;

public class CityEntity : Entity<Guid>
{
    public string CityName { get; set; } = null!;

    public CityCountryValueObject? Country { get; set; }

    public CityStateValueObject? State { get; set; }
}
