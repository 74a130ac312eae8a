/*
 * Sorts a query ascending by one key expression by handing it to Queryable.OrderBy, so the
 * provider translates it.
 */
using System.Linq.Expressions;

namespace Melteria.Masterdata.EntityFrameworkCore;

public static class MasterdataQueryableExtensions
{
    public static IQueryable<T> ApplyOrderBy<T, TKey>(this IQueryable<T> query, Expression<Func<T, TKey>> keySelector)
    {
        return query.OrderBy(keySelector);
    }
}
