/*
 * Guid-keyed country holding only a required name.
 */
using Volo.Abp.Domain.Entities;

namespace Melteria.Masterdata.Country;

public class CountryEntity : Entity<Guid>
{
    public string CountryName { get; set; } = null!;
}
