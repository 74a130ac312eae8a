using Melteria.Masterdata.City;
using Melteria.Masterdata.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore;
using System;
using System.Linq;
using System.Threading.Tasks;
using Volo.Abp.Domain.Repositories.EntityFrameworkCore;
using Volo.Abp.EntityFrameworkCore;

namespace Melteria.Masterdata.CustomRepositories
{
    public class CityRepository : EfCoreRepository<MasterdataDbContext, CityEntity, Guid>, ICityRepository
    {
        public CityRepository(IDbContextProvider<MasterdataDbContext> dbContextProvider) : base(dbContextProvider)
        {
        }

        /// <summary>
        /// Used only to build bulk updates, so tracking would gain nothing.
        /// </summary>
        private async Task<IQueryable<CityEntity>> GetEntitiesQueryableAsNoTrackingAsync()
        {
            return (await GetDbSetAsync()).AsNoTracking();
        }



        /// <summary>
        /// Overwrites the country name stored on city id. The parameter id is the city's key, not
        /// the country's. A missing city updates zero rows and
        /// raises no error.
        /// </summary>
        public async Task UpdateCityCountryAsync(Guid id, string name)
        {

            var cities = await GetEntitiesQueryableAsNoTrackingAsync();
            await cities.Where(b => b.Id == id).Select(b => b.Country)
                .ExecuteUpdateAsync(
                    setters => setters.SetProperty(b => b.CountryName, name))
                    ;
        }

        /// <summary>
        /// Same as the country update, but for the state name held by city id.
        /// </summary>
        public async Task UpdateCityStateAsync(Guid id, string name)
        {

            var cities = await GetEntitiesQueryableAsNoTrackingAsync();
            await cities.Where(b => b.Id == id).Select(b => b.State)
                .ExecuteUpdateAsync(
                    setters => setters.SetProperty(b => b.StateName, name))
                    ;
        }
    }
}
