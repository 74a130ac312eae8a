/*
 * Input for UpdateProviderAddressAsync; its fields match ProviderAddressValueObject one to one,
 * and all but Id are nullable.
 */
namespace Melteria.Masterdata.Args.Provider;

public class UpdateProviderAdressArgs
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
