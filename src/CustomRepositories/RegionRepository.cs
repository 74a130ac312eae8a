/*
 * Renames the country, state or city stored on region records with one set-based UPDATE per call.
 * Each method filters the untracked region queryable by the embedded object's id, overwrites Name,
 * then returns that same unfiltered queryable.
 */
using Melteria.Masterdata.Region;
using Microsoft.EntityFrameworkCore;
using System;
using System.Linq;
using System.Threading.Tasks;
using Volo.Abp.Domain.Repositories;
using Volo.Abp.Domain.Repositories.EntityFrameworkCore;
using Volo.Abp.EntityFrameworkCore;
using Melteria.Masterdata.EntityFrameworkCore;

namespace Melteria.Masterdata.CustomRepositories;
public class RegionRepository : EfCoreRepository<MasterdataDbContext, RegionEntity, Guid>, IRegionRepository
{
    public RegionRepository(IDbContextProvider<MasterdataDbContext> dbContextProvider) : base(dbContextProvider)
    {
    }

    #region private functions

    private async Task<IQueryable<RegionEntity>> GetEntitiesQueryableAsNoTrackingAsync()
    {
        var dbset = await GetDbSetAsync();
        return dbset.AsNoTracking();
    }
    #endregion

    public async Task<IQueryable<RegionEntity>> UpdateRegionCountryAsync(Guid id, string name)
    {
        var query = await GetEntitiesQueryableAsNoTrackingAsync();
        var countryValueObject = query.Select(q => q.Country);
        // Every region whose country has this id gets the new name; if none match, nothing
        // changes.
        await countryValueObject.Where(c => c.Id == id).ExecuteUpdateAsync(s =>
         s.SetProperty(country => country.Name, country => name));
        // The returned query is deferred and covers all regions, not only the updated ones;
        // enumerating it later runs a fresh SELECT that already sees the new name.
        return query;
    }

    public async Task<IQueryable<RegionEntity>> UpdateRegionStateAsync(Guid id, string name)
    {
        var query = await GetEntitiesQueryableAsNoTrackingAsync();
        var stateObject = query.Select(q => q.State);
        // Uses the same pattern as the country update, keyed on the state's id.
        await stateObject.Where(s => s.Id == id).ExecuteUpdateAsync(s => s.SetProperty(state => state.Name, state => name));
        return query;
    }

    public async Task<IQueryable<RegionEntity>> UpdateRegionCityAsync(Guid id, string name)
    {
        var query = await GetEntitiesQueryableAsNoTrackingAsync();
        var cityObject = query.Select(q => q.City);
        await cityObject.Where(c => c.Id == id).ExecuteUpdateAsync(s => s.SetProperty(city => city.Name, city => name));
        return query;
    }
}
