/*
 * Keeps coverage-plan service rows in line with main price lists and services by running set-based
 * SQL directly against the database instead of loading and saving tracked entities. Every read
 * goes through a no-tracking query. Changes are written either with
 * ExecuteDeleteAsync/ExecuteUpdateAsync, which run one statement immediately, or with the
 * EFCore.BulkExtensions wrappers at the bottom, which handle whole lists by primary key.
 * ServicesUpdateAsync deletes a service's rows tied to another main price list and then hands off
 * to CoveragePlanUpdateAsync, while MainPriceListUpdateAsync copies a price list onto rows of
 * services matched by name and code. Because these writes bypass the change tracker, tracked
 * copies of the same rows in the context are not refreshed by them.
 */
using EFCore.BulkExtensions;

using Melteria.Masterdata.Args.CoveragePlanService;
using Melteria.Masterdata.CoveragePlanService;
using Melteria.Masterdata.EntityFrameworkCore;

using Microsoft.EntityFrameworkCore;

using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

using Volo.Abp.Data;
using Volo.Abp.Domain.Entities;
using Volo.Abp.Domain.Repositories;
using Volo.Abp.Domain.Repositories.EntityFrameworkCore;
using Volo.Abp.EntityFrameworkCore;

namespace Melteria.Masterdata.CustomRepositories
{
    public class CoveragePlanServiceRepository(IDbContextProvider<MasterdataDbContext> dbContextProvider)
        : EfCoreRepository<MasterdataDbContext, CoveragePlanServiceEntity, Guid>(dbContextProvider),
            ICoveragePlanServiceRepository
    {


        /// <summary>
        /// Prunes the service's rows whose main price list is missing or differs from
        /// args.MainPriceListId, then realigns coverage plans for what remains. Example: service S
        /// has rows on price lists P1, P2 and none; with MainPriceListId P1, the P2 row and the row
        /// without a list are deleted, and only P1 rows reach CoveragePlanUpdateAsync. If no row
        /// mismatches, nothing is deleted and CoveragePlanUpdateAsync is not called.
        /// </summary>
        public async Task ServicesUpdateAsync(CreateUpdateCoveragePlanServiceValueObjectArgs args)
        {
            IQueryable<CoveragePlanServiceEntity> services = (from c in await GetEntitiesQueryableAsNoTrackingAsync()
                                                              where c.Service.Id == args.ServiceId 
                                                              && (c.MainPriceList == null || c.MainPriceList.Id != args.MainPriceListId)
                                                            select c);
            // Any() runs its own query; the delete and the follow-up update happen only when it
            // finds a row.
            if (services.Any())
            {
                // Reduces the matching rows to their distinct Ids so the delete below can join on
                // Id alone.
                IQueryable<CoveragePlanServiceValueObject> serviceValueObject = ((from c in services
                                                                        select new CoveragePlanServiceValueObject { Id = c.Id })
                                                                        .Distinct())
                                                                        .ApplyOrderBy(x => x.Id);
                // The delete is one SQL statement executed at once, not queued for SaveChanges; it
                // must run before CoveragePlanUpdateAsync so that method only sees rows on the
                // requested price list.
                await (from c in await GetEntitiesQueryableAsNoTrackingAsync()
                       join s in serviceValueObject on c.Id equals s.Id
                       select c).ExecuteDeleteAsync();
                CreateUpdateCoveragePlanValueObjectArgs coverageArgs = new ()
                {
                    ServiceId = args.ServiceId,
                    MainPriceListId = args.MainPriceListId
                };
                await CoveragePlanUpdateAsync(coverageArgs);
            }


        }

        /// <summary>
        /// Shared starting point for every query here; entities read through it are not tracked, so
        /// editing them and calling SaveChanges would persist nothing, which is why writes use
        /// ExecuteDelete/ExecuteUpdate or the bulk methods.
        /// </summary>
        private async Task<IQueryable<CoveragePlanServiceEntity>> GetEntitiesQueryableAsNoTrackingAsync()
        {
            return (await base.GetDbSetAsync()).AsNoTracking();
        }

        /// <summary>
        /// Deletes the rows whose Id is in ids in a single statement; an empty list matches
        /// nothing, and Ids with no row are ignored.
        /// </summary>
        public async Task DeleteManyAsync(List<Guid> ids)
        {
            IQueryable<CoveragePlanServiceEntity> query = await GetEntitiesQueryableAsNoTrackingAsync();
            await query.Where(b => ids.Contains(b.Id)).ExecuteDeleteAsync();
        }

        /// <summary>
        /// Spreads a main price list to other rows of the same services. validPlans collects the
        /// distinct service name and code pairs from rows already on priceListId whose own
        /// LockSynchronization is false; every row with one of those pairs and with no main price
        /// list or a different one is rewritten with priceListId, priceListCode and priceListName.
        /// Matching is by service name and code, not service Id, and the target rows'
        /// LockSynchronization is not checked.
        /// </summary>
        public async Task MainPriceListUpdateAsync(Guid priceListId, string priceListCode, string priceListName)
        {
            IQueryable<CoveragePlanMainPriceListValueObject> validPlans = (from c in await GetEntitiesQueryableAsNoTrackingAsync()
                                                                           where c.MainPriceList != null && c.MainPriceList.Id == priceListId && c.LockSynchronization == false
                                                                           select new CoveragePlanMainPriceListValueObject { Name = c.Service.Name, Code = c.Service.Code }).Distinct();
            IQueryable<CoveragePlanServiceEntity> servicesWithoutPriceList = (from c in await GetEntitiesQueryableAsNoTrackingAsync()
                                                                              join s in validPlans on new { c.Service.Name, c.Service.Code } equals new { s.Name, s.Code }
                                                                              where c.MainPriceList == null || c.MainPriceList.Id != priceListId
                                                                              select c);
            
            // Any() runs its own query, so the projection and bulk write are skipped when there is
            // nothing to change.
            if (servicesWithoutPriceList.Any())
            {
                // Each projected entity keeps the row's Id and copies every other column except
                // the main price list, so the upsert below overwrites the existing row instead of
                // inserting a new one.
                IQueryable<CoveragePlanServiceEntity> updateEntities = (from s in servicesWithoutPriceList
                                                                        select new CoveragePlanServiceEntity
                                                                        {
                                                                            MainPriceList = new CoveragePlanMainPriceListCodeNameValueObject
                                                                            {
                                                                                Id = priceListId,
                                                                                Code = priceListCode,
                                                                                Name = priceListName
                                                                            },
                                                                            Id = s.Id,
                                                                            ServicePrice = s.ServicePrice,
                                                                            PatientPercentage = s.PatientPercentage,
                                                                            PatientPrice = s.PatientPrice,
                                                                            InsuranceCoveragePercentage = s.InsuranceCoveragePercentage,
                                                                            InsuranceCoveragePrice = s.InsuranceCoveragePrice,
                                                                            DefaultReportingTime = s.DefaultReportingTime,
                                                                            Coverage = s.Coverage,
                                                                            Discount = s.Discount,
                                                                            Price = s.Price,
                                                                            LockSynchronization = s.LockSynchronization,
                                                                            LocalPriceList = s.LocalPriceList,
                                                                            Service = new CoveragePlanServiceCodeNameValueObject
                                                                            {
                                                                                Id = s.Service.Id,
                                                                                Code = s.Service.Code,
                                                                                Name = s.Service.Name,
                                                                                ServiceType = s.Service.ServiceType
                                                                            },
                                                                            CoveragePlan = new CoveragePlanCodeNameValueObject
                                                                            {
                                                                                Id = s.CoveragePlan.Id,
                                                                                Code = s.CoveragePlan.Code,
                                                                                Name = s.CoveragePlan.Name,
                                                                                LockSynchronization = s.CoveragePlan.LockSynchronization
                                                                            }
                                                                        });
                // ToList executes the projection; BulkInsertOrUpdateAsync then matches the list to
                // the table by primary key.
                await BulkInsertOrUpdateAsync(updateEntities.ToList());
            }
        }

        /// <summary>
        /// For one service, collects (coverage plan Id, main price list Id) pairs from rows that
        /// have a main price list and an unlocked coverage plan, then finds rows of that service on
        /// the same main price list whose coverage plan Id differs from a pair's plan Id. Each such
        /// row is upserted with the pair's coverage plan Id, while its plan code, name and lock
        /// flag stay as they were. Rows without a main price list or with a locked coverage plan
        /// are neither source nor target.
        /// </summary>
        public async Task CoveragePlanUpdateAsync(CreateUpdateCoveragePlanValueObjectArgs args)
        {
            IQueryable<CoveragePlanValueObject> coveragePlanValueObject = 
                                (from p in (await GetEntitiesQueryableAsNoTrackingAsync()).Where(x => x.Service.Id == args.ServiceId)
                                 where p.MainPriceList != null
                                 where !p.CoveragePlan.LockSynchronization
                                    select new CoveragePlanValueObject { Id = p.CoveragePlan.Id, MainId = p.MainPriceList!.Id });

            // The join pairs each row with every pair on the same main price list, so a row
            // qualifies only when another coverage plan shares that list for this service.
            IQueryable<CoveragePlanServiceEntity> missingEntities = (from k in await GetEntitiesQueryableAsNoTrackingAsync()
                                                                     join s in coveragePlanValueObject on k.MainPriceList.Id equals s.MainId
                                                                     where k.Service.Id == args.ServiceId && k.CoveragePlan.Id != s.Id
                                                                     where !k.CoveragePlan.LockSynchronization
                                                                     select k).AsNoTracking();
            // Checked with a separate query; when no row qualifies, no bulk write is issued.
            if (missingEntities.Any())
            {
                // The join and filters repeat those of missingEntities so that m, the pair whose
                // plan Id is written, is available in the projection.
                IQueryable<CoveragePlanServiceEntity> updateEntities = (from s in missingEntities
                                                                        join m in coveragePlanValueObject on s.MainPriceList.Id equals m.MainId
                                                                        where s.Service.Id == args.ServiceId && s.CoveragePlan.Id != m.Id
                                                                        select new CoveragePlanServiceEntity
                                                                        {
                                                                            Id = s.Id,
                                                                            ServicePrice = s.ServicePrice,
                                                                            PatientPercentage = s.PatientPercentage,
                                                                            PatientPrice = s.PatientPrice,
                                                                            InsuranceCoveragePercentage = s.InsuranceCoveragePercentage,
                                                                            InsuranceCoveragePrice = s.InsuranceCoveragePrice,
                                                                            DefaultReportingTime = s.DefaultReportingTime,
                                                                            MainPriceList = new CoveragePlanMainPriceListCodeNameValueObject
                                                                            {
                                                                                Id = s.MainPriceList.Id,
                                                                                Code = s.MainPriceList.Code,
                                                                                Name = s.MainPriceList.Name
                                                                            },
                                                                            Coverage = s.Coverage,
                                                                            Discount = s.Discount,
                                                                            Price = s.Price,
                                                                            LockSynchronization = s.LockSynchronization,
                                                                            LocalPriceList = s.LocalPriceList,
                                                                            Service = new CoveragePlanServiceCodeNameValueObject
                                                                            {
                                                                                Id = s.Service.Id,
                                                                                Code = s.Service.Code,
                                                                                Name = s.Service.Name,
                                                                                ServiceType = s.Service.ServiceType
                                                                            },
                                                                            CoveragePlan = new CoveragePlanCodeNameValueObject
                                                                            {
                                                                                Id = m.Id,
                                                                                Code = s.CoveragePlan.Code,
                                                                                Name = s.CoveragePlan.Name,
                                                                                LockSynchronization = s.CoveragePlan.LockSynchronization
                                                                            }
                                                                        }).AsNoTracking();
                // Upserts by Id, so existing rows are overwritten with the projected values.
                await BulkInsertOrUpdateAsync(updateEntities.ToList());

            }

        }

        /// <summary>
        /// Deletes a service's rows on one main price list in one statement, leaving any row whose
        /// coverage plan has LockSynchronization set.
        /// </summary>
        public async Task DeleteCoveragePlanPriceListServiceAsync(Guid priceListId, Guid serviceId)
        {
            IQueryable<CoveragePlanServiceEntity> query = await GetEntitiesQueryableAsNoTrackingAsync();
            IQueryable<CoveragePlanServiceEntity> serviceEntities = query.Where(c => c.MainPriceList != null
                                        && c.MainPriceList.Id == priceListId
                                        && c.Service.Id == serviceId
                                        && !c.CoveragePlan.LockSynchronization);
            if (serviceEntities.Any())
            {
                await serviceEntities.ExecuteDeleteAsync();
            }
        }

        /// <summary>
        /// Builds, without executing, a query over one coverage plan's rows; WhereIf adds each
        /// filter only when its argument is given. Name and code match as trimmed, lower-cased
        /// substrings of the service's name and code, so name " ray " finds "X-Ray". A null
        /// serviceIds skips the Id filter, while an empty list yields no rows. The returned query
        /// stays untracked when the caller enumerates it.
        /// </summary>
        public async Task<IQueryable<CoveragePlanServiceEntity>> CreateServicesFilteredQueryAsync(Guid coveragePlanId, List<Guid> serviceIds, string? name = null, bool? lockSynchronization = null, string? code = null)
        {
            var query = from s in await GetEntitiesQueryableAsNoTrackingAsync() 
                            where s.CoveragePlan.Id == coveragePlanId
                             select s;

          IQueryable<CoveragePlanServiceEntity> filteredQuery = query.WhereIf(lockSynchronization.HasValue, x => x.LockSynchronization == lockSynchronization)
                                                                      .WhereIf(!string.IsNullOrWhiteSpace(name), x => x.Service.Name.Trim().ToLower().Contains(name!.Trim().ToLower()))
                                                                      .WhereIf(!string.IsNullOrWhiteSpace(code), x => x.Service.Code.Trim().ToLower().Contains(code!.Trim().ToLower()))
                                                                      .WhereIf(serviceIds != null, x=> serviceIds.Contains(x.Service.Id));

            return filteredQuery;
        }
        /// <summary>
        /// Upserts the list by primary key through EFCore.BulkExtensions on the current DbContext,
        /// outside the change tracker.
        /// </summary>
        public async Task BulkInsertOrUpdateAsync(List<CoveragePlanServiceEntity> entities)
        {
            await (await GetDbContextAsync()).BulkInsertOrUpdateAsync(entities);
        }
        /// <summary>
        /// Inserts every entity in the list as a new row in bulk.
        /// </summary>
        public async Task BulkInsertAsync(List<CoveragePlanServiceEntity> entities)
        {
            await (await GetDbContextAsync()).BulkInsertAsync(entities);
        }

        /// <summary>
        /// Updates existing rows matched by primary key in bulk.
        /// </summary>
        public async Task BulkUpdateAsync(List<CoveragePlanServiceEntity> entities)
        {
            await (await GetDbContextAsync()).BulkUpdateAsync(entities);
        }

        /// <summary>
        /// Deletes the rows matching the list's primary keys in bulk.
        /// </summary>
        public async Task BulkDeleteAsync(List<CoveragePlanServiceEntity> entities)
        {
            await (await GetDbContextAsync()).BulkDeleteAsync(entities);
        }

        /// <summary>
        /// Fills the given entities with values read from the database, matched by key.
        /// </summary>
        public async Task BulkReadAsync(List<CoveragePlanServiceEntity> entities)
        {
            await (await GetDbContextAsync()).BulkReadAsync(entities);
        }
        /// <summary>
        /// Sets LockSynchronization to the opposite of enableSync for the given Ids in one UPDATE:
        /// enableSync true stores false, unlocking the rows, and false locks them. An empty ids
        /// list changes nothing.
        /// </summary>
        public async Task UpdateCoveragePlanSyncAsync(List<Guid> ids, bool enableSync)
        {
            IQueryable<CoveragePlanServiceEntity> query = await GetEntitiesQueryableAsNoTrackingAsync();
            await query.Where(x=> ids.Contains(x.Id)).ExecuteUpdateAsync(s => s.SetProperty(c => c.LockSynchronization, p => !enableSync));
        }
    }
}
