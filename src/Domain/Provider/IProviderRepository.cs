/*
 * Provider repository adding an additional-info update by provider id and an address update built
 * from UpdateProviderAdressArgs.
 */
using Melteria.Masterdata.Args.AdditionalInfo;
using Melteria.Masterdata.Args.Provider;
using Volo.Abp.Domain.Repositories;

namespace Melteria.Masterdata.Provider;

public interface IProviderRepository : IRepository<ProviderEntity, Guid>
{
    Task UpdateProviderAdditionalInfoAsync(Guid id, UpdateAdditionalInfoValueObjectArgs args);

    Task UpdateProviderAddressAsync(UpdateProviderAdressArgs args);
}
