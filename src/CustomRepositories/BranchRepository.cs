/*
 * Provides branch persistence on the ABP EF Core repository, plus bulk updates of names, codes and
 * values stored inside owned collections on each branch. Each update builds a no-tracking query,
 * projects into the collection with SelectMany and runs ExecuteUpdateAsync, so the change goes
 * straight to the database as one UPDATE without loading entities or calling SaveChanges. Branches
 * already tracked by the same context keep their old values until reloaded.
 */
using Melteria.Masterdata.Args.AdditionalInfo;
using Melteria.Masterdata.Branch;
using Melteria.Masterdata.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore;
using System;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Volo.Abp.Domain.Repositories.EntityFrameworkCore;
using Volo.Abp.EntityFrameworkCore;

namespace Melteria.Masterdata.CustomRepositories;
public class BranchRepository : EfCoreRepository<IMasterdataDbContext, BranchEntity, Guid>, IBranchRepository
{
    public BranchRepository(IDbContextProvider<IMasterdataDbContext> dbContextProvider) : base(dbContextProvider)
    {
    }

    public async Task<IQueryable<BranchEntity>> GetQueryableWithNoTrackingAsync(
        CancellationToken cancellationToken = default)
    {
        // AsNoTracking only affects materialized results; the bulk updates built on this queryable
        // ignore tracking either way.
        return (await GetDbSetAsync()).AsNoTracking();
    }



    public async Task UpdateBranchAdditionalInfoAsync(Guid id, UpdateAdditionalInfoValueObjectArgs args)
    {
        var additionalInfoItems = (await GetDbSetAsync())
                     .Where(b => b.Id == id)
                     .SelectMany(b => b.AdditionalInfo);

        // This count decides the branch taken below. For example, with items of types A and B and
        // args naming type A, the count is 1, so only the A item gets the new name, code and
        // information.
        var matchingItemCount = await additionalInfoItems.Where(b => b.AdditionalInfoTypeId == args.AdditionalInfoTypeId).CountAsync();
        var branches = await GetQueryableWithNoTrackingAsync();
        if (matchingItemCount > 0)
        {
            await branches.Where(b => b.Id == id)
                .SelectMany(b => b.AdditionalInfo)
                .Where(b => b.AdditionalInfoTypeId == args.AdditionalInfoTypeId)
                .ExecuteUpdateAsync(s => s
                .SetProperty(b => b.AdditionalInfoTypeName, args.AdditionalInfoTypeName)
                .SetProperty(b => b.AdditionalInfoTypeCode, args.AdditionalInfoTypeCode)
                .SetProperty(b => b.AdditionalInfoTypeInformation, args.AdditionalInfoTypeInformation)
                );
        }
        else
        {

            // With no item of that type, every additional-info item on branch id gets the new type
            // id and values. A branch with no items, or an unknown id, updates zero rows, and
            // nothing is inserted.
            await branches.Where(b => b.Id == id)
                .SelectMany(b => b.AdditionalInfo)
                .ExecuteUpdateAsync(
                    setters => setters.SetProperty(e => e.AdditionalInfoTypeId, args.AdditionalInfoTypeId)
                    .SetProperty(b => b.AdditionalInfoTypeName, args.AdditionalInfoTypeName)
                    .SetProperty(b => b.AdditionalInfoTypeCode, args.AdditionalInfoTypeCode)
                    .SetProperty(b => b.AdditionalInfoTypeInformation, args.AdditionalInfoTypeInformation));
        }
    }


    public async Task UpdateBranchPriceListAsync(Guid priceListId, string priceListCode, string priceListName)
    {
        var branches = await GetQueryableWithNoTrackingAsync();
        // Changes the entry on every branch holding this price list, not just one. The outer Any
        // narrows the branches scanned, and the inner Where picks the entries to rewrite. An
        // unknown id changes zero rows.
        await branches.Where(b => b.PriceLists.Any(e => e.PriceListId == priceListId))
                 .SelectMany(b => b.PriceLists).Where(e => e.PriceListId == priceListId)
            .ExecuteUpdateAsync(
                setters => setters.SetProperty(b => b.PriceListName, priceListName)
                .SetProperty(b => b.PriceListCode, priceListCode));
    }

    public async Task UpdateBranchLocalUserAsync(Guid userId, string userName)
    {
        var userEntries = (await GetDbSetAsync()).SelectMany(b => b.ResponsiblePersonals).Where(b => b.UserId == userId);
        var branches = await GetQueryableWithNoTrackingAsync();
        // With no matching entry the method returns without writing. Otherwise UserName is
        // rewritten on every branch's entry for userId.
        if (await userEntries.AnyAsync())
        {

            await branches
                .Where(b => b.ResponsiblePersonals.Any(e => e.UserId == userId))
                .SelectMany(b => b.ResponsiblePersonals).Where(e => e.UserId == userId)
                .ExecuteUpdateAsync(
                    setters => setters.SetProperty(b => b.UserName, userName));

        }
    }

}
