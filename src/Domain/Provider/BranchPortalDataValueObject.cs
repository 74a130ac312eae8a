/*
 * Portal user name and password stored under one provider branch portal record.
 */
namespace Melteria.Masterdata.Provider;

public class BranchPortalDataValueObject
{
    public Guid ProviderBranchPortalDataId { get; set; }

    public string UserName { get; set; } = null!;

    public string Password { get; set; } = null!;
}
