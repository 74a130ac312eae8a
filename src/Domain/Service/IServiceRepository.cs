/*
 * Service repository that adds deletes by id for body parts and classification, and bulk insert,
 * update and delete over lists of entities.
 */
using Volo.Abp.Domain.Repositories;

namespace Melteria.Masterdata.Service;

public interface IServiceRepository : IRepository<ServiceEntity, Guid>
{
    Task DeleteServiceBodyPartAsync(Guid id);

    Task DeleteServiceClassificationAsync(Guid id);

    Task BulkInsertAsync(List<ServiceEntity> entities);

    Task BulkUpdateAsync(List<ServiceEntity> entities);

    Task BulkDeleteAsync(List<ServiceEntity> entities);
}
