/*
 * Country copy on a city, holding only an optional name.
 */
namespace Melteria.Masterdata.City;

public class CityCountryValueObject
{
    public string? CountryName { get; set; }
}
