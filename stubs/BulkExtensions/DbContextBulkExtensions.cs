// Stand-in for EFCore.BulkExtensions (not served here). It writes through EF Core on a context of its
// own, so the caller's change tracker is neither used nor refreshed. Inserts take the whole graph;
// updates and deletes take the rows of the entity's own table, matched by key, as the package does.
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;

namespace EFCore.BulkExtensions;

public static class DbContextBulkExtensions
{
    public static Task BulkInsertAsync<T>(this DbContext context, IList<T> entities) where T : class
        => WriteAsync(context, entities, EntityState.Added);

    public static Task BulkUpdateAsync<T>(this DbContext context, IList<T> entities) where T : class
        => WriteAsync(context, entities, EntityState.Modified);

    public static Task BulkDeleteAsync<T>(this DbContext context, IList<T> entities) where T : class
        => WriteAsync(context, entities, EntityState.Deleted);

    /// <summary>
    /// Rows found by key are updated; the rest are inserted.
    /// </summary>
    public static async Task BulkInsertOrUpdateAsync<T>(this DbContext context, IList<T> entities) where T : class
    {
        var found = new List<T>();
        var missing = new List<T>();
        await using (var lookup = NewContext(context))
        {
            foreach (var entity in entities)
            {
                (await lookup.FindAsync<T>(KeyOf(lookup, entity)) is null ? missing : found).Add(entity);
            }
        }

        await WriteAsync(context, missing, EntityState.Added);
        await WriteAsync(context, found, EntityState.Modified);
    }

    /// <summary>
    /// Fills each given entity in place with the row of its key; entities with no row stay as they are.
    /// </summary>
    public static async Task BulkReadAsync<T>(this DbContext context, IList<T> entities) where T : class
    {
        await using var lookup = NewContext(context);
        var properties = typeof(T).GetProperties().Where(p => p.CanRead && p.CanWrite).ToList();
        foreach (var entity in entities)
        {
            if (await lookup.FindAsync<T>(KeyOf(lookup, entity)) is { } row)
            {
                properties.ForEach(p => p.SetValue(entity, p.GetValue(row)));
            }
        }
    }

    private static async Task WriteAsync<T>(DbContext context, IList<T> entities, EntityState state) where T : class
    {
        await using var db = NewContext(context);
        var table = db.Model.FindEntityType(typeof(T))!.GetTableName();
        foreach (var entity in entities)
        {
            db.ChangeTracker.TrackGraph(entity, node =>
            {
                if (state == EntityState.Added || node.Entry.Metadata.GetTableName() == table)
                {
                    node.Entry.State = state;
                }
            });
        }

        await db.SaveChangesAsync();
    }

    private static DbContext NewContext(DbContext context)
        => (DbContext)Activator.CreateInstance(context.GetType(), context.GetService<IDbContextOptions>())!;

    private static object?[] KeyOf<T>(DbContext context, T entity) where T : class
        => context.Model.FindEntityType(typeof(T))!.FindPrimaryKey()!.Properties
            .Select(p => p.PropertyInfo!.GetValue(entity)).ToArray();
}
