/*
 * One additional-info value held by a provider, copying provider id and code and type id and name,
 * with an obligatoriness flag and optional Biography, Dbtid, YearsOfExperience, category,
 * ShowOnline and ImageUrl fields, the same set UpdateAdditionalInfoValueObjectArgs carries.
 */
namespace Melteria.Masterdata.Provider;

public class ProviderAdditionalInfoValueObject
{
    public Guid Id { get; set; }

    public Guid ProviderId { get; set; }

    public string ProviderCode { get; set; } = null!;

    public Guid AdditionalInfoTypeId { get; set; }

    public string AdditionalInfoTypeName { get; set; } = null!;

    public string AdditionalInfoValue { get; set; } = null!;

    public bool Obligatoriness { get; set; }

    public string? Biography { get; set; }

    public string? Dbtid { get; set; }

    public int? YearsOfExperience { get; set; }

    public Guid? ProviderCategoryId { get; set; }

    public string? CategoryName { get; set; }

    public bool? ShowOnline { get; set; }

    public string? ImageUrl { get; set; }
}
