// Stand-in for Volo.Abp.Domain.Entities (not served here): marks the entities that get default
// repositories when AddDefaultRepositories leaves out the others.
namespace Volo.Abp.Domain.Entities;

public interface IAggregateRoot;
