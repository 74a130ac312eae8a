/*
 * Argument for the branch and provider repositories' additional-info updates. Only the type id and
 * name are non-nullable; the Biography through ImageUrl fields mirror those on
 * ProviderAdditionalInfoValueObject.
 */
namespace Melteria.Masterdata.Args.AdditionalInfo;

public class UpdateAdditionalInfoValueObjectArgs
{
    public Guid AdditionalInfoTypeId { get; set; }

    public string AdditionalInfoTypeName { get; set; } = null!;

    public string? AdditionalInfoTypeCode { get; set; }

    public string? AdditionalInfoTypeInformation { get; set; }

    public string? Biography { get; set; }

    public string? Dbtid { get; set; }

    public int? YearsOfExperience { get; set; }

    public Guid? ProviderCategoryId { get; set; }

    public string? CategoryName { get; set; }

    public bool? ShowOnline { get; set; }

    public string? ImageUrl { get; set; }
}
