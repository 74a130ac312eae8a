/*
 * Local-user repository adding one method that returns a queryable of LocalUserEntity
 * asynchronously.
 */
using Volo.Abp.Domain.Repositories;

namespace Melteria.Masterdata.BodyPart;

public interface ILocalUserRepository : IRepository<LocalUserEntity, Guid>
{
    Task<IQueryable<LocalUserEntity>> GetQueryableWithNoTrackingAsync(CancellationToken cancellationToken = default);
}
