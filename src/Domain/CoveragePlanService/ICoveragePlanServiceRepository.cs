/*
 * Repository for coverage-plan service lines adding updates of the service, main price list and
 * plan copies, deletes by id list or by price list and service, a filtered query, sync switching,
 * and bulk insert, update, upsert, delete and read over entity lists.
 */
using Melteria.Masterdata.Args.CoveragePlanService;
using Volo.Abp.Domain.Repositories;

namespace Melteria.Masterdata.CoveragePlanService;

public interface ICoveragePlanServiceRepository : IRepository<CoveragePlanServiceEntity, Guid>
{
    Task ServicesUpdateAsync(CreateUpdateCoveragePlanServiceValueObjectArgs args);

    Task DeleteManyAsync(List<Guid> ids);

    Task MainPriceListUpdateAsync(Guid priceListId, string priceListCode, string priceListName);

    Task CoveragePlanUpdateAsync(CreateUpdateCoveragePlanValueObjectArgs args);

    Task DeleteCoveragePlanPriceListServiceAsync(Guid priceListId, Guid serviceId);

    /// <summary>
    /// Name, lock flag and code default to null, so callers may pass only the plan id and the
    /// service ids.
    /// </summary>
    Task<IQueryable<CoveragePlanServiceEntity>> CreateServicesFilteredQueryAsync(Guid coveragePlanId, List<Guid> serviceIds, string? name = null, bool? lockSynchronization = null, string? code = null);

    Task BulkInsertOrUpdateAsync(List<CoveragePlanServiceEntity> entities);

    Task BulkInsertAsync(List<CoveragePlanServiceEntity> entities);

    Task BulkUpdateAsync(List<CoveragePlanServiceEntity> entities);

    Task BulkDeleteAsync(List<CoveragePlanServiceEntity> entities);

    Task BulkReadAsync(List<CoveragePlanServiceEntity> entities);

    Task UpdateCoveragePlanSyncAsync(List<Guid> ids, bool enableSync);
}
