// Stand-in for Volo.Abp.Domain.Entities (not served here).
namespace Volo.Abp.Domain.Entities;

public interface IEntity<TKey>
{
    TKey Id { get; }
}
