using EFCore.BulkExtensions;
using Melteria.Masterdata.EntityFrameworkCore;
using Melteria.Masterdata.Room;
using Microsoft.EntityFrameworkCore;
using System;
using System.Linq;
using System.Threading.Tasks;
using Volo.Abp.Domain.Repositories;
using Volo.Abp.Domain.Repositories.EntityFrameworkCore;
using Volo.Abp.EntityFrameworkCore;

namespace Melteria.Masterdata.CustomRepositories
{
    public class RoomRepository : EfCoreRepository<MasterdataDbContext, RoomEntity, Guid>, IRoomRepository
    {
        public RoomRepository(IDbContextProvider<MasterdataDbContext> dbContextProvider) : base(dbContextProvider) { }

        /// <summary>
        /// Queries built from this helper are read-only, so loaded rooms are not tracked and later
        /// SaveChanges calls will not write them back.
        /// </summary>
        private async Task<IQueryable<RoomEntity>> GetEntitiesQueryableAsNoTrackingAsync()
        {
            var dbSet = await GetDbSetAsync();
            return dbSet.AsNoTracking();
        }

        /// <summary>
        /// Deletes the rooms whose branch has the given BranchId; the branch is stored in the room's
        /// own row, so the delete is one statement on those rows, sent straight to the database.
        /// </summary>
        public async Task DeleteRoomBranchAsync(Guid id)
        {
            IQueryable<RoomEntity> query = await GetEntitiesQueryableAsNoTrackingAsync();
            IQueryable<RoomEntity> rooms = query.Where(x => x.Branch!.BranchId == id);

            // The Any check costs one extra query, and on no match nothing is deleted.
            if (rooms.Any())
            {
                await rooms.ExecuteDeleteAsync();
            }
        }
    }
}
