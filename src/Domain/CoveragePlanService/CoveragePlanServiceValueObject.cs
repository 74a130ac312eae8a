/*
 * Service reference holding only its id.
 */
namespace Melteria.Masterdata.CoveragePlanService;

public class CoveragePlanServiceValueObject
{
    public Guid Id { get; set; }
}
