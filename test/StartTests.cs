/*
 * Checks start-up wiring against the test database. It covers the Npgsql switch, the context and
 * its connection string, and whether the schema has a table for each configured entity and for the
 * event outbox and inbox.
 */
using Melteria.Masterdata.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;

namespace Melteria.Masterdata.Tests;

[Collection("db")]
public class StartTests(MasterdataFixture fixture)
{
    [Fact]
    public void Module_registers_the_context_on_the_Masterdata_connection_string()
    {
        // The legacy switch must be on; the event tests write DateTime.Now, a local time, into
        // records.
        Assert.True(AppContext.TryGetSwitch("Npgsql.EnableLegacyTimestampBehavior", out var legacy) && legacy);
        var services = fixture.Application.ServiceProvider.CreateScope().ServiceProvider;
        var context = services.GetRequiredService<MasterdataDbContext>();
        // Within one scope the interface resolves to the same context instance as the class.
        Assert.Same(context, services.GetRequiredService<IMasterdataDbContext>());
        Assert.Equal(services.GetRequiredService<IConfiguration>().GetConnectionString("Masterdata"), context.Database.GetConnectionString());
    }

    [Fact]
    public async Task EnsureCreated_makes_a_table_for_every_configuration_and_the_event_outbox_and_inbox()
    {
        var context = fixture.Get<MasterdataDbContext>();
        var tables = await context.Database
            .SqlQuery<string>($"SELECT table_name AS \"Value\" FROM information_schema.tables WHERE table_schema = 'public'")
            .ToListAsync();
        var configured = typeof(MasterdataDbContext).Assembly.GetTypes()
            .SelectMany(t => t.GetInterfaces())
            .Where(i => i.IsGenericType && i.GetGenericTypeDefinition() == typeof(IEntityTypeConfiguration<>))
            .Select(i => context.Model.FindEntityType(i.GenericTypeArguments[0])!.GetTableName()!)
            .ToList();

        // 41 IEntityTypeConfiguration implementations are expected in the assembly, each with a
        // table name carrying the module prefix.
        Assert.Equal(41, configured.Count);
        Assert.All(configured, table => Assert.StartsWith(MasterdataDbProperties.DbTablePrefix, table));
        Assert.All(configured.Append("AbpEventOutbox").Append("AbpEventInbox"), table => Assert.Contains(table, tables));
        Assert.All(context.Model.GetEntityTypes().Select(t => t.GetTableName()!),
            table => Assert.Contains(table[..Math.Min(table.Length, 63)], tables));
    }
}
