/*
 * Immutable positional record of latitude and longitude, compared by value.
 */
namespace Melteria.Masterdata.Args.Shared;

public record GeoLocation(double Latitude, double Longitude);
