/*
 * Provider aggregate with required name, code, tax id and two integration codes, a visibility
 * flag, an optional address and contract file, and lists of additional info, logs, branch portal
 * data, responsible sales, documents and extra inputs that all start empty.
 */
using Volo.Abp.Domain.Entities;

namespace Melteria.Masterdata.Provider;

public class ProviderEntity : Entity<Guid>
{
    public string Name { get; set; } = null!;

    public string Code { get; set; } = null!;

    public string TaxId { get; set; } = null!;

    public bool ShowInListIfNotActive { get; set; }

    public string ERPIntegrationCode { get; set; } = null!;

    public string EinvoiceIntegrationCode { get; set; } = null!;

    public ProviderAddressValueObject? Address { get; set; }

    /// <summary>
    /// ContractFile reuses the same document type as the Documents list.
    /// </summary>
    public ProviderDocumentValueObject? ContractFile { get; set; }

    public List<ProviderAdditionalInfoValueObject> AdditionalInfo { get; set; } = [];

    public List<ProviderLogValueObject> ProviderLogsList { get; set; } = [];

    public List<ProviderBranchPortalDataEntity> BranchPortalData { get; set; } = [];

    public List<ProviderResponsibleSalesValueObject> ResponsibleSales { get; set; } = [];

    public List<ProviderDocumentValueObject> Documents { get; set; } = [];

    public List<ProviderExtraInputEntity> ExtraInputs { get; set; } = [];
}
