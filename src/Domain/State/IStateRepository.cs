/*
 * State repository that adds nothing to the generic Guid-keyed repository.
 */
using Volo.Abp.Domain.Repositories;

namespace Melteria.Masterdata.State;

public interface IStateRepository : IRepository<StateEntity, Guid>;
