/*
 * Document text and description tied to a coverage plan id.
 */
namespace Melteria.Masterdata.CoveragePlan;

public class CoveragePlanDocumentValueObject
{
    public Guid CoveragePlanId { get; set; }

    public string Text { get; set; } = null!;

    public string Description { get; set; } = null!;
}
