/*
 * Repository for modality-service links adding a delete by modality id, updates of the modality or
 * service copy from an id and name, and bulk insert, update, upsert and delete over entity lists.
 */
using Melteria.Masterdata.Args.ModalityService;
using Volo.Abp.Domain.Repositories;

namespace Melteria.Masterdata.ModalityService;

public interface IModalityServiceRepository : IRepository<ModalityServiceEntity, Guid>
{
    Task DeleteModalityServiceAsync(Guid modalityId);

    Task UpdateModalityValueObjectAsync(ModalityServiceModalityValueObjectArgs modality);

    Task UpdateServiceValueObjectAsync(ModalityServiceValueObjectArgs service);

    Task BulkInsertOrUpdateAsync(List<ModalityServiceEntity> entities);

    Task BulkInsertAsync(List<ModalityServiceEntity> entities);

    Task BulkUpdateAsync(List<ModalityServiceEntity> entities);

    Task BulkDeleteAsync(List<ModalityServiceEntity> entities);
}
