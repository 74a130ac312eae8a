// Stand-in for Volo.Abp.Domain.Entities (not served here).
namespace Volo.Abp.Domain.Entities;

public abstract class Entity<TKey> : IEntity<TKey>
{
    public TKey Id { get; set; } = default!;
}
