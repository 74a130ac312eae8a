/*
 * Options for CreateFilteredQueryAsync: an optional function that reshapes the query and an
 * optional sorting string.
 */
using Melteria.Masterdata.CoveragePlan;

namespace Melteria.Masterdata.Args.CoveragePlan;

public class CoveragePlanCreateFilteredQueryArgs
{
    public Func<IQueryable<CoveragePlanEntity>, IQueryable<CoveragePlanEntity>>? Filter { get; set; }

    public string? Sorting { get; set; }
}
