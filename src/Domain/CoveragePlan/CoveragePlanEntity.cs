/*
 * Coverage plan aggregate with a name, active and sync flags, optional copies of currency,
 * insurance provider, provider category and three related plans, and lists of allowed branches,
 * logs, documents, supported providers, branches and price lists that all start empty.
 */
using Melteria.Masterdata.CoveragePlanService;
using Volo.Abp.Domain.Entities;

namespace Melteria.Masterdata.CoveragePlan;

public class CoveragePlanEntity : Entity<Guid>
{
    public string Name { get; set; } = null!;

    public bool Active { get; set; }

    public bool ExternalEndorsementRequestAllowSync { get; set; }

    public CoveragePlanCurrencyValueObject? Currency { get; set; }

    public CoveragePlanInsuranceProviderValueObject? InsuranceProvider { get; set; }

    public CoveragePlanProviderCategoryValueObject? ProviderCategory { get; set; }

    /// <summary>
    /// Parent, complementary and last complementary plans share CoveragePlanValueObject from the
    /// CoveragePlanService namespace; the CoveragePlanPriceListVersionType values ParentPriceList,
    /// CompPriceList and LastCompPriceList mirror these three names.
    /// </summary>
    public CoveragePlanValueObject? ParentCoveragePlan { get; set; }

    public CoveragePlanValueObject? ComplementaryCoveragePlan { get; set; }

    public CoveragePlanValueObject? LastComplementaryCoveragePlan { get; set; }

    public List<CoveragePlanAllowedBranchValueObject> AllowedBranches { get; set; } = [];

    public List<CoveragePlanLogValueObject> CoveragePlanLogs { get; set; } = [];

    public List<CoveragePlanDocumentValueObject> Documents { get; set; } = [];

    /// <summary>
    /// Reuses the same insurance-provider copy type as InsuranceProvider.
    /// </summary>
    public List<CoveragePlanInsuranceProviderValueObject> ExternalEndorsementRequestSupportedProviders { get; set; } = [];

    public List<CoveragePlanBranchValueObject> Branches { get; set; } = [];

    public List<CoveragePlanPriceListValueObject> PriceLists { get; set; } = [];
}
