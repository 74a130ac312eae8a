/*
 * Maintains main price list service rows with set-based writes: a service's rows can be deleted,
 * or re-pointed to a new service Id, name and code, in one statement each. Bulk wrappers from
 * EFCore.BulkExtensions insert, upsert, update or delete lists by primary key. All reads are
 * untracked, so none of these writes go through SaveChanges.
 */
using EFCore.BulkExtensions;

using Melteria.Masterdata.Args.MainPriceListService;
using Melteria.Masterdata.EntityFrameworkCore;
using Melteria.Masterdata.MainPriceListService;

using Microsoft.EntityFrameworkCore;

using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

using Volo.Abp.Domain.Repositories.EntityFrameworkCore;
using Volo.Abp.EntityFrameworkCore;

namespace Melteria.Masterdata.CustomRepositories
{
    public class MainPriceListServiceRepository(IDbContextProvider<MasterdataDbContext> dbContextProvider) : EfCoreRepository<MasterdataDbContext, MainPriceListServiceEntity, Guid>(dbContextProvider), IMainPriceListServiceRepository
    {
        /// <summary>
        /// Entities from this query are not tracked; writes use ExecuteDelete/ExecuteUpdate or the
        /// bulk methods instead.
        /// </summary>
        private async Task<IQueryable<MainPriceListServiceEntity>> GetEntitiesQueryableAsNoTrackingAsync()
        {
            return (await base.GetDbSetAsync()).AsNoTracking();
        }
        /// <summary>
        /// Removes all rows of the service in one DELETE that runs immediately.
        /// </summary>
        public async Task DeleteMainPriceListsServiceAsync(Guid serviceId)
        {
            await (from x in await GetEntitiesQueryableAsNoTrackingAsync()
                                        where x.Service.Id == serviceId
                                       select x).ExecuteDeleteAsync();
        }

        /// <summary>
        /// args.Id selects rows by their current service Id, and args.Service supplies the new Id,
        /// name and code; for example, args.Id = A with args.Service.Id = B moves all of A's rows
        /// to B in one UPDATE.
        /// </summary>
        public async Task UpdateMainPriceListsServiceAsync(UpdateServiceValueObjectArgs args)
        {
            IQueryable<MainPriceListServiceEntity> query = (from c in await GetEntitiesQueryableAsNoTrackingAsync()
                                                                    where c.Service.Id == args.Id
                                                  select c);
            await query.ExecuteUpdateAsync(setters => setters
                    .SetProperty(mpls => mpls.Service.Id, i => args.Service.Id)
                    .SetProperty(mpls => mpls.Service.Name, i => args.Service.Name)
                    .SetProperty(mpls => mpls.Service.Code, i => args.Service.Code));

        }

        /// <summary>
        /// Bulk upsert by primary key on the current DbContext.
        /// </summary>
        public async Task BulkInsertOrUpdateAsync(List<MainPriceListServiceEntity> entities)
        {
            await (await GetDbContextAsync()).BulkInsertOrUpdateAsync(entities);
        }
        public async Task BulkInsertAsync(List<MainPriceListServiceEntity> entities)
        {
            await (await GetDbContextAsync()).BulkInsertAsync(entities);
        }

        public async Task BulkUpdateAsync(List<MainPriceListServiceEntity> entities)
        {
            await (await GetDbContextAsync()).BulkUpdateAsync(entities);
        }

        public async Task BulkDeleteAsync(List<MainPriceListServiceEntity> entities)
        {
            await (await GetDbContextAsync()).BulkDeleteAsync(entities);
        }
    }
}
