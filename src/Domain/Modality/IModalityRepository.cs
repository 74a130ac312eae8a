/*
 * Modality repository adding updates of a modality's room or branch copy from an id and name.
 */
using Melteria.Masterdata.Args.Modality;
using Volo.Abp.Domain.Repositories;

namespace Melteria.Masterdata.Modality;

public interface IModalityRepository : IRepository<ModalityEntity, Guid>
{
    Task UpdateRoomValueObjectAsync(ModalityValueObjectArgs room);

    Task UpdateBranchValueObjectAsync(ModalityValueObjectArgs branch);
}
