/*
 * Sales user responsible for a provider, by user id and full name.
 */
namespace Melteria.Masterdata.Provider;

public class ProviderResponsibleSalesValueObject
{
    public Guid ProviderId { get; set; }

    public Guid UserId { get; set; }

    public string UserFullName { get; set; } = null!;
}
