/*
 * Coverage plan repository adding a filtered query, a bulk delete, sync switching, a bulk upsert
 * and update methods that take an id with new code, name or flag values for the currency,
 * insurance provider, branch and price-list copies held in plans.
 */
using Melteria.Masterdata.Args.CoveragePlan;
using Volo.Abp.Domain.Repositories;

namespace Melteria.Masterdata.CoveragePlan;

public interface ICoveragePlanRepository : IRepository<CoveragePlanEntity, Guid>
{
    Task<IQueryable<CoveragePlanEntity>> CreateFilteredQueryAsync(CoveragePlanCreateFilteredQueryArgs args);

    Task UpdateCoveragePlanInsuranceProviderAsync(Guid providerId, string providerCode, string providerName);

    Task UpdateCoveragePlanCurrencyAsync(Guid currencyId, string currencyCode, string currencyName);

    Task DeleteManyAsync(List<Guid> ids);

    Task UpdateCoveragePlanSyncAsync(List<Guid> ids, bool enableSync);

    /// <summary>
    /// Unlike the other update methods, the branch code and active values are nullable here.
    /// </summary>
    Task UpdateCoveragePlanBranchValueObject(Guid branchId, string? branchCode, string branchName, bool? active);

    Task UpdateCoveragePlanPriceListAsync(Guid priceListId, string priceListCode, string priceListName);

    /// <summary>
    /// The parent, complementary and last complementary variants correspond by name to the three
    /// CoveragePlanPriceListVersionType values.
    /// </summary>
    Task UpdateParentCoveragePlanPriceListAsync(Guid priceListId, string priceListCode, string priceListName);

    Task UpdateCompCoveragePlanPriceListAsync(Guid priceListId, string priceListCode, string priceListName);

    Task UpdateLastCompCoveragePlanPriceListAsync(Guid priceListId, string priceListCode, string priceListName);

    Task BulkInsertOrUpdateAsync(List<CoveragePlanEntity> entities);
}
