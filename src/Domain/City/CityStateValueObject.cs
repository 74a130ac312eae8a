/*
 * State copy on a city, holding only an optional name.
 */
namespace Melteria.Masterdata.City;

public class CityStateValueObject
{
    public string? StateName { get; set; }
}
