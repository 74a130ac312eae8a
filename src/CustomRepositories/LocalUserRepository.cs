/*
 * Gives callers an untracked query over local user rows through the standard repository base.
 */
using Melteria.Masterdata.BodyPart;
using Melteria.Masterdata.EntityFrameworkCore;

using Microsoft.EntityFrameworkCore;

using System;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

using Volo.Abp.Domain.Repositories.EntityFrameworkCore;
using Volo.Abp.EntityFrameworkCore;

namespace Melteria.Masterdata.CustomRepositories
{
    public class LocalUserRepository(IDbContextProvider<MasterdataDbContext> dbContextProvider) : EfCoreRepository<MasterdataDbContext, LocalUserEntity, Guid>(dbContextProvider), ILocalUserRepository
    {
        /// <summary>
        /// Entities read this way are not tracked, so changing them and saving the context writes
        /// nothing.
        /// </summary>
        public async Task<IQueryable<LocalUserEntity>> GetQueryableWithNoTrackingAsync(CancellationToken cancellationToken = default)
        {
            return (await base.GetDbSetAsync()).AsNoTracking();

        }
    }
}
