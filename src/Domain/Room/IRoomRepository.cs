/*
 * Room repository that adds one delete taking a Guid, DeleteRoomBranchAsync.
 */
using Volo.Abp.Domain.Repositories;

namespace Melteria.Masterdata.Room;

public interface IRoomRepository : IRepository<RoomEntity, Guid>
{
    Task DeleteRoomBranchAsync(Guid id);
}
