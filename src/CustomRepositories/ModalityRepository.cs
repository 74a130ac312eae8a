/*
 * Propagates a renamed room or branch into the copies held on modality records, issuing one
 * set-based UPDATE per call directly in the database. Both update methods start from the same
 * untracked queryable, project it onto the embedded value object, filter by that object's id and
 * overwrite only its Name, so entities already loaded in a context are not refreshed.
 */
using Melteria.Masterdata.Modality;
using Microsoft.EntityFrameworkCore;
using System;
using System.Linq;
using System.Linq.Expressions;
using System.Threading.Tasks;
using Volo.Abp.Domain.Repositories;
using Volo.Abp.Domain.Repositories.EntityFrameworkCore;
using Volo.Abp.EntityFrameworkCore;
using Melteria.Masterdata.EntityFrameworkCore;
using Melteria.Masterdata.Args.Modality;

namespace Melteria.Masterdata.CustomRepositories;
public class ModalityRepository : EfCoreRepository<MasterdataDbContext, ModalityEntity, Guid>, IModalityRepository
{
    public ModalityRepository(IDbContextProvider<MasterdataDbContext> dbContextProvider) : base(dbContextProvider)
    {
    }

    #region private functions

    /// <summary>
    /// Turns tracking off because the update methods only use this query to build SQL, so no entity
    /// is loaded or attached.
    /// </summary>
    private async Task<IQueryable<ModalityEntity>> GetEntitiesQueryableAsNoTrackingAsync()
    {
        var dbset = await GetDbSetAsync();
        return dbset.AsNoTracking();
    }
    #endregion

    public async Task UpdateRoomValueObjectAsync(ModalityValueObjectArgs room)
    {
        var modalityQ = await GetEntitiesQueryableAsNoTrackingAsync();
        // Selecting each modality's room copy lets the id filter reach the copies in all
        // modalities.
        var roomsQ = modalityQ
            .Select(g => g.Room);

        var roomsToUpdate = roomsQ.Where(h => h.Id == room.Id);

        // If no row matches, nothing changes and no error is raised; the affected row count is
        // discarded.
        await roomsToUpdate
            .ExecuteUpdateAsync(s => s
                  .SetProperty(r => r.Name, r => room.Name));
    }

    public async Task UpdateBranchValueObjectAsync(ModalityValueObjectArgs branch)
    {
        var modalityQ = await GetEntitiesQueryableAsNoTrackingAsync();
        var branchesQ = modalityQ.Select(c => c.Branch);
        var branchesToUpdate = branchesQ.Where(b => b.Id == branch.Id);

        await branchesToUpdate.ExecuteUpdateAsync(s => s.SetProperty(b => b.Name, b => branch.Name));
    }
}
