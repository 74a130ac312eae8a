/*
 * Tests what the context registration and default repositories provide. It writes and reads
 * through context sets and the generic IRepository, checks that every Melteria entity set and each
 * custom repository interface resolves, that local user queries are untracked, and that event
 * outbox and inbox records round-trip. Fresh ids keep assertions clear of other tests' rows.
 */
using Melteria.Masterdata.Args.Shared;
using Melteria.Masterdata.BodyPart;
using Melteria.Masterdata.Branch;
using Melteria.Masterdata.City;
using Melteria.Masterdata.CoveragePlan;
using Melteria.Masterdata.CoveragePlanService;
using Melteria.Masterdata.EntityFrameworkCore;
using Melteria.Masterdata.MainPriceListService;
using Melteria.Masterdata.Modality;
using Melteria.Masterdata.ModalityService;
using Melteria.Masterdata.Provider;
using Melteria.Masterdata.Region;
using Melteria.Masterdata.Room;
using Melteria.Masterdata.Service;
using Melteria.Masterdata.State;
using Melteria.Masterdata.Title;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.DependencyInjection;
using Volo.Abp.Domain.Repositories;
using Volo.Abp.EntityFrameworkCore.DistributedEvents;

namespace Melteria.Masterdata.Tests;

[Collection("db")]
public class DefaultRepositoryTests(MasterdataFixture fixture)
{
    [Fact]
    public async Task Default_repositories_insert_read_update_and_delete_what_the_context_sets_read()
    {
        // The branch has a map location and one working time, so both nested values must persist
        // and load with it.
        var branch = await fixture.InsertAsync(new BranchEntity
        {
            Code = "B1", Name = "North", Address = "1 North Road", PacsRouterAEtitle = "NORTH",
            MapsLocation = new GeoLocation(48.1, 11.5),
            WorkingTimes = [new() { BranchCode = "B1", Day = DayOfWeek.Monday, Start = new(8, 0), End = new(16, 0) }]
        });
        var title = await fixture.InsertAsync(new TitleEntity { Name = "Dr." });

        var context = fixture.Get<IMasterdataDbContext>();
        var read = await context.Branches.SingleAsync(b => b.Id == branch.Id);
        // Passes only if the stored location comes back equal to one built from the same
        // coordinates.
        Assert.Equal(new GeoLocation(48.1, 11.5), read.MapsLocation);
        Assert.Equal(new TimeOnly(16, 0), Assert.Single(read.WorkingTimes).End);
        Assert.Equal("Dr.", (await context.Titles.SingleAsync(t => t.Id == title.Id)).Name);

        // The generic repository loads the branch and a Tuesday working time is added; UpdateAsync
        // must store the rename and grow the list from one entry to two.
        var branches = fixture.Get<IRepository<BranchEntity, Guid>>();
        var found = (await branches.FindAsync(branch.Id))!;
        found.Name = "North East";
        found.WorkingTimes.Add(new() { BranchCode = "B1", Day = DayOfWeek.Tuesday, Start = new(9, 0), End = new(12, 0) });
        await branches.UpdateAsync(found);
        read = await fixture.ReadAsync<BranchEntity>(branch.Id);
        Assert.Equal("North East", read.Name);
        Assert.Equal(2, read.WorkingTimes.Count);

        await branches.DeleteAsync(branch.Id);
        await fixture.Get<IRepository<TitleEntity, Guid>>().DeleteAsync(title.Id);
        // Confirms the deletions through a freshly resolved repository and through the concrete
        // context's Titles set.
        Assert.Null(await fixture.Get<IRepository<BranchEntity, Guid>>().FindAsync(branch.Id));
        Assert.False(await fixture.Get<MasterdataDbContext>().Titles.AnyAsync(t => t.Id == title.Id));
    }

    [Fact]
    public void Every_entity_set_has_a_default_repository_and_every_custom_repository_resolves_by_its_interface()
    {
        var services = fixture.Application.ServiceProvider.CreateScope().ServiceProvider;
        // Collects the entity type of each DbSet property and keeps Melteria namespaces, so the
        // event record sets drop out. Each of the 39 must resolve a Guid-keyed IRepository.
        var entities = typeof(MasterdataDbContext).GetProperties()
            .Where(p => p.PropertyType.IsGenericType && p.PropertyType.GetGenericTypeDefinition() == typeof(DbSet<>))
            .Select(p => p.PropertyType.GenericTypeArguments[0])
            .Where(t => t.Namespace!.StartsWith("Melteria"))
            .ToList();
        Assert.Equal(39, entities.Count);
        Assert.All(entities, t => Assert.NotNull(services.GetService(typeof(IRepository<,>).MakeGenericType(t, typeof(Guid)))));

        Type[] custom = [typeof(IBranchRepository), typeof(ICityRepository), typeof(ICoveragePlanRepository),
            typeof(ICoveragePlanServiceRepository), typeof(ILocalUserRepository), typeof(IMainPriceListServiceRepository),
            typeof(IModalityRepository), typeof(IModalityServiceRepository), typeof(IProviderRepository),
            typeof(IRegionRepository), typeof(IRoomRepository), typeof(IServiceRepository), typeof(IStateRepository)];
        // Name[1..] drops the leading I, and the implementation's type name must start with the
        // rest. IRoomRepository therefore needs a class whose name begins RoomRepository.
        Assert.All(custom, t => Assert.StartsWith(t.Name[1..], services.GetRequiredService(t).GetType().Name));
    }

    [Fact]
    public async Task LocalUser_queries_come_back_untracked()
    {
        var user = await fixture.InsertAsync(new LocalUserEntity { UserName = "amira", Logs = [new()] });
        var services = fixture.Application.ServiceProvider.CreateScope().ServiceProvider;

        // After reading the user and its single seeded log, the test expects the change tracker of
        // this scope's MasterdataDbContext to be empty.
        var query = await services.GetRequiredService<ILocalUserRepository>().GetQueryableWithNoTrackingAsync();
        var read = await query.SingleAsync(u => u.Id == user.Id);

        Assert.Equal("amira", read.UserName);
        Assert.Single(read.Logs);
        Assert.Empty(services.GetRequiredService<MasterdataDbContext>().ChangeTracker.Entries());
    }

    [Fact]
    public async Task Event_outbox_and_inbox_store_and_read_back_records()
    {
        var context = fixture.Get<MasterdataDbContext>();
        // EventName, EventData and MessageId are filled because the outbox and inbox mappings mark
        // them required; the records are added on the concrete context and read through the
        // interface.
        var outgoing = new OutgoingEventRecord { Id = Guid.NewGuid(), EventName = "Branch.Changed", EventData = [1, 2], CreationTime = DateTime.Now };
        var incoming = new IncomingEventRecord { Id = Guid.NewGuid(), MessageId = "m-1", EventName = "Room.Deleted", EventData = [3], CreationTime = DateTime.Now };
        context.OutgoingEvents.Add(outgoing);
        context.IncomingEvents.Add(incoming);
        await context.SaveChangesAsync();

        var read = fixture.Get<IMasterdataDbContext>();
        Assert.Equal([1, 2], (await read.OutgoingEvents.SingleAsync(e => e.Id == outgoing.Id)).EventData);
        Assert.Equal("m-1", (await read.IncomingEvents.SingleAsync(e => e.Id == incoming.Id)).MessageId);
    }
}
