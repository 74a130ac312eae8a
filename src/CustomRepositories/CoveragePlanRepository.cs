/*
 * Builds read-only queries over coverage plans and pushes set-based updates and deletes straight
 * to the database. Most writers start from the untracked set, keep active plans through
 * ApplyFilter, project to related rows (providers, branches, currency, price lists) and run
 * ExecuteUpdateAsync or ExecuteDeleteAsync, so no entities are loaded. These statements bypass the
 * change tracker, so entities already loaded in the same context keep their old values. The
 * price-list update runs three passes in a fixed order, one per version classification, and bulk
 * upsert goes through EFCore.BulkExtensions on the context.
 */
using EFCore.BulkExtensions;
using Microsoft.EntityFrameworkCore;
using Melteria.Masterdata.Args.CoveragePlan;
using Melteria.Masterdata.EntityFrameworkCore;
using Melteria.Masterdata.CoveragePlan;
using Volo.Abp.Domain.Repositories.EntityFrameworkCore;
using Volo.Abp.EntityFrameworkCore;

namespace Melteria.Masterdata.CustomRepositories
{
    public partial class CoveragePlanRepository : EfCoreRepository<MasterdataDbContext, CoveragePlanEntity, Guid>, ICoveragePlanRepository
    {
        public CoveragePlanRepository(IDbContextProvider<MasterdataDbContext> dbContextProvider) : base(dbContextProvider)
        {
        }

        /// <summary>
        /// Every query here starts from this set, so read results handed to callers are not
        /// attached to the context, and the set-based writes need no tracked instances.
        /// </summary>
        private async Task<IQueryable<CoveragePlanEntity>> GetEntitiesQueryableAsNoTrackingAsync()
        {
          return (await GetDbSetAsync()).AsNoTracking();
        }

        /// <summary>
        /// Composes the filter and then the sort without running anything; the caller decides
        /// paging and when the query is materialized.
        /// </summary>
        public async Task<IQueryable<CoveragePlanEntity>> CreateFilteredQueryAsync(CoveragePlanCreateFilteredQueryArgs args)
        {
            var query = ApplyFilter(
                (await GetEntitiesQueryableAsNoTrackingAsync()), args.Filter
            );

            query = ApplySorting(query, args);

            return query;
        }

        public async Task UpdateCoveragePlanInsuranceProviderAsync(Guid providerId, string providerCode, string providerName)
        {
            // Only active plans are touched, so inactive plans keep the previous provider code and
            // name.
            var query = ApplyFilter((await GetEntitiesQueryableAsNoTrackingAsync()), b => b.Where(c => c.Active == true));

            // A plan can list several providers, so plans are first narrowed to those referencing
            // the id, then flattened, and the second Where keeps only the matching provider rows.
            var queryToUpdate = query.Where(x => x.ExternalEndorsementRequestSupportedProviders.Any(p => p.Id == providerId));
            var results = queryToUpdate.SelectMany(x => x.ExternalEndorsementRequestSupportedProviders)
                .Where(provider => provider.Id == providerId);

            // One UPDATE covers every matching provider row; when nothing matches it affects zero
            // rows and does not throw.
            await results.ExecuteUpdateAsync(z => z
                .SetProperty(provider => provider.Code, providerCode)
                .SetProperty(provider => provider.Name, providerName));
        }

        public async Task UpdateCoveragePlanCurrencyAsync(Guid currencyId, string currencyCode, string currencyName)
        {

            var query = ApplyFilter((await GetEntitiesQueryableAsNoTrackingAsync()), b => b.Where(c => c.Active == true));

            // Matching is on the referenced currency id, not on its code, so a currency whose code
            // changed is still found.
            var queryToUpdate = query.Where(x => x.Currency.Id == currencyId);
            var results = queryToUpdate.Select(x => x.Currency);

            // The existence check costs an extra round trip but skips the update when no active
            // plan uses this currency.
            if (await results.AnyAsync())
            {
                // The new code and name are written to the currency of every matching plan.
                await queryToUpdate.ExecuteUpdateAsync(z => z
                   .SetProperty(e => e.Currency!.Code, currencyCode)
                   .SetProperty(e => e.Currency!.Name, currencyName)
               );
            }
        }
        public async Task DeleteManyAsync(List<Guid> ids)
        {
            var query = await GetEntitiesQueryableAsNoTrackingAsync();
            // Unlike the update methods there is no Active filter, so inactive plans in the list
            // are deleted too; an empty list matches no rows.
            await query.Where(b => ids.Contains(b.Id)).ExecuteDeleteAsync();
        }

        public async Task UpdateCoveragePlanSyncAsync(List<Guid> ids, bool enableSync)
        {
            var query = ApplyFilter((await GetEntitiesQueryableAsNoTrackingAsync()), b => b.Where(c => c.Active == true));
            var queryToUpdate = query.Where(b => ids.Contains(b.Id));
            // Every active plan in the list gets the same flag value; ids of inactive or missing
            // plans are skipped silently.
            await queryToUpdate.ExecuteUpdateAsync(z => z
               .SetProperty(e => e.ExternalEndorsementRequestAllowSync, e => enableSync)
           );
        }

        public async Task UpdateCoveragePlanBranchValueObject(Guid branchId, string? branchCode, string branchName, bool? active)
        {

            var query = ApplyFilter((await GetEntitiesQueryableAsNoTrackingAsync()), b => b.Where(c => c.Active == true));

            var queryToUpdate = query.Where(x => x.Branches.Any(p => p.Id == branchId));
            var results = queryToUpdate.SelectMany(x => x.Branches)
                .Where(branch => branch.Id == branchId);

            // Only an explicit true updates the branch; false and null both remove the branch rows
            // from active plans, for example active null with branch X deletes X everywhere.
            if (active == true)
            {
                await results.ExecuteUpdateAsync(z => z
                    .SetProperty(branch => branch.Code, branchCode)
                    .SetProperty(branch => branch.Name, branchName));
            }
            else
            {
                await results.ExecuteDeleteAsync();
            }
        }


        // Update all references to PriceList
        public async Task UpdateCoveragePlanPriceListAsync(Guid priceListId, string priceListCode, string priceListName)
        {
            // Each pass filters on a different ClassifiedAs value, so a price list holding several
            // version kinds is written by more than one pass with the same code and name.
            await UpdateParentCoveragePlanPriceListAsync(priceListId, priceListCode, priceListName);
            await UpdateCompCoveragePlanPriceListAsync(priceListId, priceListCode, priceListName);
            await UpdateLastCompCoveragePlanPriceListAsync(priceListId, priceListCode, priceListName);
        }

        public async Task UpdateParentCoveragePlanPriceListAsync(Guid priceListId, string priceListCode, string priceListName)
        {
            var query = ApplyFilter((await GetEntitiesQueryableAsNoTrackingAsync()),
             b => b.Where(c => c.Active == true &&
            c.PriceLists.Any(d => d.Id == priceListId) &&
            c.PriceLists.Any(d => d.CoveragePlanPriceListVersions.Any(d => d.ClassifiedAs == CoveragePlanPriceListVersionType.ParentPriceList))));

            // This pass checks for a ParentPriceList version at plan, price-list and flattened-row
            // level; the comp passes match flattened rows by id alone.
            var queryToUpdate = query.Where(x => x.PriceLists.Any(p => p.Id == priceListId && p.CoveragePlanPriceListVersions
            .Any(d => d.ClassifiedAs == CoveragePlanPriceListVersionType.ParentPriceList)));
            var results = queryToUpdate
            .SelectMany(x => x.PriceLists)
                .Where(p => p.Id == priceListId && p.CoveragePlanPriceListVersions.Any(d => d.ClassifiedAs == CoveragePlanPriceListVersionType.ParentPriceList));

            // When no active plan holds this price list as a parent version, the update is
            // skipped.
            if (await results.AnyAsync())
            {
                await results.ExecuteUpdateAsync(z => z
                    .SetProperty(p => p.Code, priceListCode)
                    .SetProperty(p => p.Name, priceListName));
            }
        }

        public async Task UpdateCompCoveragePlanPriceListAsync(Guid priceListId, string priceListCode, string priceListName)
        {
            var query = ApplyFilter((await GetEntitiesQueryableAsNoTrackingAsync()),
                b => b.Where(c => c.Active == true &&
                c.PriceLists.Any(d => d.Id == priceListId) &&
                c.PriceLists.Any(d => d.CoveragePlanPriceListVersions.Any(d => d.ClassifiedAs == CoveragePlanPriceListVersionType.CompPriceList))));

            var queryToUpdate = query.Where(x => x.PriceLists.Any(p => p.Id == priceListId && p.CoveragePlanPriceListVersions
            .Any(d => d.ClassifiedAs == CoveragePlanPriceListVersionType.CompPriceList)));
            // Rows are matched by id only here, relying on the plan-level filter above for the
            // CompPriceList condition.
            var results = queryToUpdate
            .SelectMany(x => x.PriceLists)
                .Where(p => p.Id == priceListId);

            if (await results.AnyAsync())
            {
                await results.ExecuteUpdateAsync(z => z
                    .SetProperty(p => p.Code, priceListCode)
                    .SetProperty(p => p.Name, priceListName));
            }
        }

        public async Task UpdateLastCompCoveragePlanPriceListAsync(Guid priceListId, string priceListCode, string priceListName)
        {
            var query = ApplyFilter((await GetEntitiesQueryableAsNoTrackingAsync()),
                b => b.Where(c => c.Active == true &&
                c.PriceLists.Any(d => d.Id == priceListId) &&
                c.PriceLists.Any(d => d.CoveragePlanPriceListVersions.Any(d => d.ClassifiedAs == CoveragePlanPriceListVersionType.LastCompPriceList))));

            var queryToUpdate = query.Where(x => x.PriceLists.Any(p => p.Id == priceListId && p.CoveragePlanPriceListVersions
            .Any(d => d.ClassifiedAs == CoveragePlanPriceListVersionType.LastCompPriceList)));
            // As in the comp pass, the LastCompPriceList condition is applied to plans and their
            // price lists, while flattened rows match by id.
            var results = queryToUpdate
            .SelectMany(x => x.PriceLists)
                .Where(p => p.Id == priceListId);

            if (await results.AnyAsync())
            {
                await results.ExecuteUpdateAsync(z => z
                    .SetProperty(p => p.Code, priceListCode)
                    .SetProperty(p => p.Name, priceListName));
            }
        }
        public async Task BulkInsertOrUpdateAsync(List<CoveragePlanEntity> entities)
        {          
           // The library matches rows by primary key by default, inserting missing ones and
           // updating existing ones outside the change tracker.
           await (await GetDbContextAsync()).BulkInsertOrUpdateAsync(entities);
        }
    }
}
