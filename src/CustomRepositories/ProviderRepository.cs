/*
 * Overwrites a provider's additional-info entry or address in place with set-based UPDATE
 * statements that run directly in the database. Each method starts from the untracked provider
 * queryable, projects it onto the nested value object, filters by that object's id and sets a
 * fixed list of columns from the args. Nothing is loaded, and no SaveChanges is needed.
 */
using Melteria.Masterdata.Provider;
using Microsoft.EntityFrameworkCore;
using System;
using System.Linq;
using System.Threading.Tasks;
using Volo.Abp.Domain.Repositories;
using Volo.Abp.Domain.Repositories.EntityFrameworkCore;
using Volo.Abp.EntityFrameworkCore;
using Melteria.Masterdata.EntityFrameworkCore;
using Melteria.Masterdata.Args.Provider;
using Melteria.Masterdata.Args.AdditionalInfo;

namespace Melteria.Masterdata.CustomRepositories;
public class ProviderRepository : EfCoreRepository<MasterdataDbContext, ProviderEntity, Guid>, IProviderRepository
{
    public ProviderRepository(IDbContextProvider<MasterdataDbContext> dbContextProvider) : base(dbContextProvider)
    {
    }

    #region custom methods

    /// <summary>
    /// The id parameter, not a field of args, selects the entry to change.
    /// </summary>
    public async Task UpdateProviderAdditionalInfoAsync(Guid id, UpdateAdditionalInfoValueObjectArgs args)
    {
        var query = await GetEntitiesQueryableAsNoTrackingAsync();
        // SelectMany flattens every provider's additional-info collection, so the id filter can
        // reach an entry under any provider.
        var additionalInfoValueObject = query.SelectMany(q => q.AdditionalInfo);
        // All seven columns are replaced unconditionally: a null or default in args overwrites the
        // stored value, so callers must pass the complete new state, not just the changed fields.
        await additionalInfoValueObject
            .Where(a => a.Id == id)
            .ExecuteUpdateAsync(s => s
                .SetProperty(propertyObject => propertyObject.Biography, propertyObject => args.Biography)
                .SetProperty(propertyObject => propertyObject.Dbtid, propertyObject => args.Dbtid)
                .SetProperty(propertyObject => propertyObject.YearsOfExperience, propertyObject => args.YearsOfExperience)
                .SetProperty(propertyObject => propertyObject.ProviderCategoryId, propertyObject => args.ProviderCategoryId)
                .SetProperty(propertyObject => propertyObject.CategoryName, propertyObject => args.CategoryName)
                .SetProperty(propertyObject => propertyObject.ShowOnline, propertyObject => args.ShowOnline)
                .SetProperty(propertyObject => propertyObject.ImageUrl, propertyObject => args.ImageUrl));
    }

    public async Task UpdateProviderAddressAsync(UpdateProviderAdressArgs args)
    {

        var query = await GetEntitiesQueryableAsNoTrackingAsync();
        var providerAddress = query.Select(q => q.Address);
        // The address is picked by args.Id. As above, each of the seven columns, including
        // Latitude and Longitude, takes the args value even when it is empty.
        await providerAddress.Where(p => p.Id == args.Id)
            .ExecuteUpdateAsync(s => s
            .SetProperty(providerAddressValueObject => providerAddressValueObject.Street, providerAddressValueObject => args.Street)
            .SetProperty(providerAddressValueObject => providerAddressValueObject.CityId, providerAddressValueObject => args.CityId)
            .SetProperty(providerAddressValueObject => providerAddressValueObject.Zip, providerAddressValueObject => args.Zip)
            .SetProperty(providerAddressValueObject => providerAddressValueObject.HouseNumber, providerAddressValueObject => args.HouseNumber)
            .SetProperty(providerAddressValueObject => providerAddressValueObject.Additional, providerAddressValueObject => args.Additional)
            .SetProperty(providerAddressValueObject => providerAddressValueObject.Latitude, providerAddressValueObject => args.Latitude)
            .SetProperty(providerAddressValueObject => providerAddressValueObject.Longitude, providerAddressValueObject => args.Longitude));
    }
    #endregion

    #region private functions

    /// <summary>
    /// Turns tracking off because this query only feeds set-based statements; no entity passes
    /// through the change tracker.
    /// </summary>
    private async Task<IQueryable<ProviderEntity>> GetEntitiesQueryableAsNoTrackingAsync()
    {
        var dbSet = await GetDbSetAsync();
        return dbSet.AsNoTracking();
    }
    #endregion
}
