/*
 * One additional-info value stored on a branch, copying the branch id and code and the type's id,
 * name, code and information next to the value, plus an obligatoriness flag.
 */
namespace Melteria.Masterdata.Branch;

public class BranchAdditionalInfoValueObject
{
    public Guid BranchId { get; set; }

    public string BranchCode { get; set; } = null!;

    public Guid AdditionalInfoTypeId { get; set; }

    public string AdditionalInfoTypeName { get; set; } = null!;

    public string? AdditionalInfoTypeCode { get; set; }

    public string? AdditionalInfoTypeInformation { get; set; }

    public string AdditionalInfoValue { get; set; } = null!;

    public bool Obligatoriness { get; set; }
}
