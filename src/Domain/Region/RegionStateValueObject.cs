/*
 * Id and optional name of a state as a region holds it.
 */
namespace Melteria.Masterdata.Region;

public class RegionStateValueObject
{
    public Guid Id { get; set; }

    public string? Name { get; set; }
}
