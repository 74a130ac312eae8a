/*
 * Id and optional name of a city as a region holds it.
 */
namespace Melteria.Masterdata.Region;

public class RegionCityValueObject
{
    public Guid Id { get; set; }

    public string? Name { get; set; }
}
