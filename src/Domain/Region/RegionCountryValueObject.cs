/*
 * Id and optional name of a country as a region holds it.
 */
namespace Melteria.Masterdata.Region;

public class RegionCountryValueObject
{
    public Guid Id { get; set; }

    public string? Name { get; set; }
}
