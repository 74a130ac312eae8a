using Melteria.Masterdata.EntityFrameworkCore;
using Melteria.Masterdata.Example;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.DependencyInjection;
using Volo.Abp;
using Volo.Abp.Domain.Entities;
using Volo.Abp.Domain.Repositories;

namespace Melteria.Masterdata.Tests;

/// <summary>
/// Starts the example's host once and builds the database named by ConnectionStrings__Masterdata
/// anew from the model; every Get comes from a scope of its own, so reads see only what was saved.
/// </summary>
public class MasterdataFixture : IAsyncLifetime
{
    public IAbpApplicationWithInternalServiceProvider Application { get; } = AbpApplicationFactory.Create<MasterdataExampleModule>();

    public T Get<T>() where T : notnull => Application.ServiceProvider.CreateScope().ServiceProvider.GetRequiredService<T>();

    public Task<T> InsertAsync<T>(T entity) where T : Entity<Guid> => Get<IRepository<T, Guid>>().InsertAsync(entity);

    public Task<T> ReadAsync<T>(Guid id) where T : Entity<Guid>
        => Get<MasterdataDbContext>().Set<T>().AsNoTracking().SingleAsync(e => e.Id == id);

    public async Task InitializeAsync()
    {
        await Application.InitializeAsync();
        var database = Get<MasterdataDbContext>().Database;
        await database.EnsureDeletedAsync();
        await database.EnsureCreatedAsync();
    }

    public async Task DisposeAsync()
    {
        await Application.ShutdownAsync();
        Application.Dispose();
    }
}

[CollectionDefinition("db")]
public class DatabaseCollection : ICollectionFixture<MasterdataFixture>;
