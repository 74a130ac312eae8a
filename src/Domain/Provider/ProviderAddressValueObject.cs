/*
 * Provider address with its own id; every other part, coordinates included, is nullable and may be
 * absent.
 */
namespace Melteria.Masterdata.Provider;

public class ProviderAddressValueObject
{
    public Guid Id { get; set; }

    public string? Street { get; set; }

    public Guid? CityId { get; set; }

    public string? Zip { get; set; }

    public string? HouseNumber { get; set; }

    public string? Additional { get; set; }

    public double? Latitude { get; set; }

    public double? Longitude { get; set; }
}
