/*
 * Branch repository adding a queryable read and updates that take an id plus new additional-info,
 * price-list or user-name values, the same data branches copy into their value objects.
 */
using Melteria.Masterdata.Args.AdditionalInfo;
using Volo.Abp.Domain.Repositories;

namespace Melteria.Masterdata.Branch;

public interface IBranchRepository : IRepository<BranchEntity, Guid>
{
    Task<IQueryable<BranchEntity>> GetQueryableWithNoTrackingAsync(CancellationToken cancellationToken = default);

    Task UpdateBranchAdditionalInfoAsync(Guid id, UpdateAdditionalInfoValueObjectArgs args);

    Task UpdateBranchPriceListAsync(Guid priceListId, string priceListCode, string priceListName);

    Task UpdateBranchLocalUserAsync(Guid userId, string userName);
}
