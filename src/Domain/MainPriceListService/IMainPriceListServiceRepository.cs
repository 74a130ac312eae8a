/*
 * Repository for main price list service lines adding a delete by service id, an update taking
 * UpdateServiceValueObjectArgs, and bulk insert, update, upsert and delete over entity lists.
 */
using Melteria.Masterdata.Args.MainPriceListService;
using Volo.Abp.Domain.Repositories;

namespace Melteria.Masterdata.MainPriceListService;

public interface IMainPriceListServiceRepository : IRepository<MainPriceListServiceEntity, Guid>
{
    Task DeleteMainPriceListsServiceAsync(Guid serviceId);

    Task UpdateMainPriceListsServiceAsync(UpdateServiceValueObjectArgs args);

    Task BulkInsertOrUpdateAsync(List<MainPriceListServiceEntity> entities);

    Task BulkInsertAsync(List<MainPriceListServiceEntity> entities);

    Task BulkUpdateAsync(List<MainPriceListServiceEntity> entities);

    Task BulkDeleteAsync(List<MainPriceListServiceEntity> entities);
}
