/*
 * Named additional-info type with five independent boolean obligatoriness flags, one each for
 * user, patient, branch, registration and provider.
 */
using Volo.Abp.Domain.Entities;

namespace Melteria.Masterdata.AdditionalInfoType;

public class AdditionalInfoTypeEntity : Entity<Guid>
{
    public string Name { get; set; } = null!;

    public bool UserObligatoriness { get; set; }

    public bool PatientObligatoriness { get; set; }

    public bool BranchObligatoriness { get; set; }

    public bool RegisterationObligatoriness { get; set; }

    public bool ProviderObligatoriness { get; set; }
}
