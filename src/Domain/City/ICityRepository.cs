/*
 * City repository adding updates of a country or state name by id.
 */
using Volo.Abp.Domain.Repositories;

namespace Melteria.Masterdata.City;

public interface ICityRepository : IRepository<CityEntity, Guid>
{
    Task UpdateCityCountryAsync(Guid id, string name);

    Task UpdateCityStateAsync(Guid id, string name);
}
