/*
 * State record with a name and an optional country reference.
 */
using Volo.Abp.Domain.Entities;

namespace Melteria.Masterdata.State;

public class StateEntity : Entity<Guid>
{
    public string StateName { get; set; } = null!;

    public StateCountryValueObject? Country { get; set; }
}
