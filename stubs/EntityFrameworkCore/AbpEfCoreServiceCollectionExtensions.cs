// Stand-in for Volo.Abp.EntityFrameworkCore (not served here): registers a context on the connection
// string its ConnectionStringName names, under its own type and its IEfCoreDbContext interfaces, and
// a default repository for each entity set it exposes.
using System.Reflection;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Options;
using Volo.Abp.Data;
using Volo.Abp.Domain.Entities;
using Volo.Abp.Domain.Repositories;
using Volo.Abp.Domain.Repositories.EntityFrameworkCore;

namespace Volo.Abp.EntityFrameworkCore;

public static class AbpEfCoreServiceCollectionExtensions
{
    public static IServiceCollection AddAbpDbContext<TDbContext>(this IServiceCollection services,
        Action<AbpDbContextRegistrationOptions>? optionsBuilder = null)
        where TDbContext : DbContext, IEfCoreDbContext
    {
        var options = new AbpDbContextRegistrationOptions();
        optionsBuilder?.Invoke(options);

        // Reads the connection string straight from IConfiguration, so a missing named entry gives
        // null; ABP's resolver falls back to Default.
        var name = typeof(TDbContext).GetCustomAttribute<ConnectionStringNameAttribute>()?.Name ?? "Default";
        services.AddDbContext<TDbContext>((provider, builder) =>
            provider.GetRequiredService<IOptions<AbpDbContextOptions>>().Value.Configurer?.Invoke(
                new AbpDbContextConfigurationContext(provider.GetRequiredService<IConfiguration>().GetConnectionString(name), builder)));

        foreach (var contextInterface in typeof(TDbContext).GetInterfaces().Where(i => typeof(IEfCoreDbContext).IsAssignableFrom(i)))
        {
            services.AddScoped(contextInterface, provider => provider.GetRequiredService<TDbContext>());
        }

        if (options.IncludeAllEntities is not { } includeAllEntities)
        {
            return services;
        }

        var entityTypes = typeof(TDbContext).GetProperties()
            .Where(p => p.PropertyType.IsGenericType && p.PropertyType.GetGenericTypeDefinition() == typeof(DbSet<>))
            .Select(p => p.PropertyType.GenericTypeArguments[0])
            .Where(t => includeAllEntities || typeof(IAggregateRoot).IsAssignableFrom(t));
        foreach (var entityType in entityTypes)
        {
            var keyType = entityType.GetInterfaces()
                .FirstOrDefault(i => i.IsGenericType && i.GetGenericTypeDefinition() == typeof(IEntity<>))?.GenericTypeArguments[0];
            if (keyType != null)
            {
                // Registers only IRepository<,>; ABP also registers the read-only, basic and
                // key-less repository interfaces.
                services.AddTransient(typeof(IRepository<,>).MakeGenericType(entityType, keyType),
                    typeof(EfCoreRepository<,,>).MakeGenericType(typeof(TDbContext), entityType, keyType));
            }
        }

        return services;
    }
}
