/*
 * Gives StateEntity a Guid-keyed repository over MasterdataDbContext that inherits ABP's standard
 * EF Core operations and implements IStateRepository.
 */
using Melteria.Masterdata.EntityFrameworkCore;
using Melteria.Masterdata.State;
using Microsoft.EntityFrameworkCore;
using System;
using System.Linq;
using System.Threading.Tasks;
using Volo.Abp.Domain.Repositories;
using Volo.Abp.Domain.Repositories.EntityFrameworkCore;
using Volo.Abp.EntityFrameworkCore;

namespace Melteria.Masterdata.CustomRepositories
{
    public class StateRepository : EfCoreRepository<MasterdataDbContext, StateEntity, Guid>, IStateRepository
    {
        public StateRepository(IDbContextProvider<MasterdataDbContext> dbContextProvider) : base(dbContextProvider) { }

        /// <summary>
        /// Returns the entity set with AsNoTracking, so results are not attached and edits to them
        /// are not saved by SaveChanges.
        /// </summary>
        private async Task<IQueryable<StateEntity>> GetEntitiesQueryableAsNoTrackingAsync()
        {
            var dbSet = await GetDbSetAsync();
            return dbSet.AsNoTracking();
        }
    }
}
