/*
 * Per-branch portal data for a provider: ids, branch name and a list of user name and password
 * entries, empty by default.
 */
namespace Melteria.Masterdata.Provider;

public class ProviderBranchPortalDataEntity
{
    public Guid Id { get; set; }

    public Guid ProviderId { get; set; }

    public Guid BranchId { get; set; }

    public string BranchName { get; set; } = null!;

    public List<BranchPortalDataValueObject> PortalData { get; set; } = [];
}
