using System.Linq.Dynamic.Core;
using Melteria.Masterdata.Args.CoveragePlan;
using Melteria.Masterdata.CoveragePlan;

namespace Melteria.Masterdata.CustomRepositories
{
    public partial class CoveragePlanRepository
    {
        /// <summary>
        /// A null filter leaves the query as it is.
        /// </summary>
        private static IQueryable<CoveragePlanEntity> ApplyFilter(IQueryable<CoveragePlanEntity> query,
            Func<IQueryable<CoveragePlanEntity>, IQueryable<CoveragePlanEntity>>? filter)
        {
            return filter == null ? query : filter(query);
        }

        /// <summary>
        /// Orders by the sorting text, such as "Name desc"; with none, the order is left as it is.
        /// </summary>
        private static IQueryable<CoveragePlanEntity> ApplySorting(IQueryable<CoveragePlanEntity> query,
            CoveragePlanCreateFilteredQueryArgs args)
        {
            return string.IsNullOrWhiteSpace(args.Sorting) ? query : query.OrderBy(args.Sorting);
        }
    }
}
