/*
 * Tests the coverage plan service repository against the shared test database. Each test seeds
 * rows with the Row helper, calls one repository operation, and then reads rows back by id to see
 * which were deleted, moved or left alone. Every seed uses fresh Guids for plans, lists and
 * services, so operations and filtered queries only reach the rows that test made.
 */
using Melteria.Masterdata.Args.CoveragePlanService;
using Melteria.Masterdata.CoveragePlanService;
using Microsoft.EntityFrameworkCore;

namespace Melteria.Masterdata.Tests;

[Collection("db")]
public class CoveragePlanServiceTests(MasterdataFixture fixture)
{
    private readonly ICoveragePlanServiceRepository _rows = fixture.Get<ICoveragePlanServiceRepository>();

    /// <summary>
    /// Seeds one row priced at 100 under the given plan. The row gets a main price list only when
    /// mainPriceList has a value. lockRow sets the row's own LockSynchronization and lockPlan sets
    /// the copy on its plan.
    /// </summary>
    private async Task<CoveragePlanServiceEntity> Row(Guid plan, Guid? mainPriceList, Guid service, string name = "Knee MRI",
        string code = "KM-1", bool lockRow = false, bool lockPlan = false)
    {
        var row = new CoveragePlanServiceEntity
        {
            Id = Guid.NewGuid(), ServicePrice = 100, LockSynchronization = lockRow,
            CoveragePlan = new() { Id = plan, Name = "Plan", LockSynchronization = lockPlan },
            MainPriceList = mainPriceList is { } id ? new() { Id = id, Name = "List" } : null,
            Service = new() { Id = service, Name = name, Code = code }
        };
        await _rows.BulkInsertAsync([row]);
        return row;
    }

    /// <summary>
    /// Resolves the repository again for each lookup; a null result is how the tests detect a
    /// deleted row.
    /// </summary>
    private Task<CoveragePlanServiceEntity?> Find(Guid id) => fixture.Get<ICoveragePlanServiceRepository>().FindAsync(id);

    [Fact]
    public async Task Services_update_deletes_rows_off_the_price_list_then_moves_rows_between_unlocked_plans()
    {
        // All five rows share one service and differ only in plan, price list and plan lock.
        Guid service = Guid.NewGuid(), list = Guid.NewGuid(), planA = Guid.NewGuid(), planB = Guid.NewGuid(), locked = Guid.NewGuid();
        var inA = await Row(planA, list, service);
        var inB = await Row(planB, list, service);
        var inLocked = await Row(locked, list, service, lockPlan: true);
        var otherList = await Row(Guid.NewGuid(), Guid.NewGuid(), service);
        var noList = await Row(Guid.NewGuid(), null, service);

        // Expected result, traced on the seeds: otherList and noList are not on list, so they are
        // deleted. inA and inB sit on list in unlocked plans and trade plans. inLocked keeps its
        // locked plan.
        await _rows.ServicesUpdateAsync(new CreateUpdateCoveragePlanServiceValueObjectArgs { ServiceId = service, MainPriceListId = list });

        Assert.Null(await Find(otherList.Id));
        Assert.Null(await Find(noList.Id));
        // The moved row must also keep its seeded price of 100.
        Assert.Equal((planB, 100m), ((await Find(inA.Id))!.CoveragePlan.Id, (await Find(inA.Id))!.ServicePrice));
        Assert.Equal(planA, (await Find(inB.Id))!.CoveragePlan.Id);
        Assert.Equal(locked, (await Find(inLocked.Id))!.CoveragePlan.Id);
    }

    [Fact]
    public async Task Main_price_list_update_moves_rows_named_like_unlocked_rows_on_the_list()
    {
        // Every row gets the same code, so only names and locks decide which rows match.
        Guid list = Guid.NewGuid(), plan = Guid.NewGuid(), code = Guid.NewGuid();
        await Row(plan, list, Guid.NewGuid(), "Knee", code.ToString());
        await Row(Guid.NewGuid(), list, Guid.NewGuid(), "Knee", code.ToString());
        // This row is on the list but has its own lock set, so the name Hand does not count as a
        // match.
        await Row(plan, list, Guid.NewGuid(), "Hand", code.ToString(), lockRow: true);
        var moved = await Row(Guid.NewGuid(), Guid.NewGuid(), Guid.NewGuid(), "Knee", code.ToString(), lockPlan: true);
        var stays = await Row(Guid.NewGuid(), Guid.NewGuid(), Guid.NewGuid(), "Hand", code.ToString());

        // Expected result: moved, named Knee like the unlocked rows on list, is put on list as
        // Main list. It keeps its price of 100 and its plan lock, so a locked plan does not hold
        // it back. stays, named Hand, keeps its old list.
        await _rows.MainPriceListUpdateAsync(list, "ML", "Main list");

        var read = (await Find(moved.Id))!;
        Assert.Equal((list, "Main list", 100m, true), (read.MainPriceList!.Id, read.MainPriceList.Name, read.ServicePrice, read.CoveragePlan.LockSynchronization));
        Assert.NotEqual(list, (await Find(stays.Id))!.MainPriceList!.Id);
    }

    [Fact]
    public async Task Price_list_service_delete_spares_locked_plans_and_delete_many_removes_by_id()
    {
        Guid list = Guid.NewGuid(), service = Guid.NewGuid();
        var open = await Row(Guid.NewGuid(), list, service);
        var locked = await Row(Guid.NewGuid(), list, service, lockPlan: true);
        var other = await Row(Guid.NewGuid(), list, Guid.NewGuid());

        // Only the row in the unlocked plan is removed; the row whose plan is locked survives.
        await _rows.DeleteCoveragePlanPriceListServiceAsync(list, service);
        Assert.Null(await Find(open.Id));
        Assert.NotNull(await Find(locked.Id));

        // DeleteManyAsync works by id alone, so this time the locked-plan row goes too.
        await _rows.DeleteManyAsync([locked.Id, other.Id]);
        Assert.Null(await Find(locked.Id));
        Assert.Null(await Find(other.Id));
    }

    [Fact]
    public async Task Filtered_query_applies_each_optional_filter()
    {
        var plan = Guid.NewGuid();
        var knee = await Row(plan, null, Guid.NewGuid(), "Knee MRI", "KM-1");
        var hand = await Row(plan, null, Guid.NewGuid(), "Hand Xray", "HX-1", lockRow: true);
        var xray = await Row(plan, null, Guid.NewGuid(), "XRAY-2", "X-2");
        await Row(Guid.NewGuid(), null, Guid.NewGuid(), "Xray elsewhere", "X-3");

        // Passes null ids through with the null-forgiving operator; the test treats null as no id
        // filter. Matching row ids come back sorted so the comparison ignores query order.
        async Task<Guid[]> Ids(List<Guid>? ids, string? name = null, bool? lockSync = null, string? code = null)
            => [.. (await _rows.CreateServicesFilteredQueryAsync(plan, ids!, name, lockSync, code)).Select(r => r.Id).Order()];
        Guid[] Of(params CoveragePlanServiceEntity[] rows) => [.. rows.Select(r => r.Id).Order()];

        Assert.Equal(Of(knee, hand, xray), await Ids(null));
        // The padded lower-case name matches Hand Xray and XRAY-2, so the name filter trims its
        // input and ignores case.
        Assert.Equal(Of(hand, xray), await Ids(null, " xray "));
        Assert.Equal(Of(knee), await Ids(null, code: "km"));
        Assert.Equal(Of(hand), await Ids(null, lockSync: true));
        // The id list filters by service id, not row id; an empty list returns no rows rather than
        // every row.
        Assert.Equal(Of(knee), await Ids([knee.Service.Id]));
        Assert.Empty(await Ids([]));
    }

    [Fact]
    public async Task Bulk_writes_read_back_in_place_and_sync_stores_the_inverse_lock()
    {
        var row = await Row(Guid.NewGuid(), null, Guid.NewGuid());
        // Passes entities that carry only an id; BulkReadAsync fills them in place with the seeded
        // service name and price.
        var read = new List<CoveragePlanServiceEntity> { new() { Id = row.Id } };
        await _rows.BulkReadAsync(read);
        Assert.Equal(("Knee MRI", 100m), (read[0].Service.Name, read[0].ServicePrice));

        read[0].Price = 80;
        var added = new CoveragePlanServiceEntity { Id = Guid.NewGuid(), Price = 5, CoveragePlan = new(), Service = new() { Name = "n", Code = "c" } };
        // One known row and one new row in one call: the first is updated to 80 and the second is
        // inserted at 5.
        await _rows.BulkInsertOrUpdateAsync([read[0], added]);
        Assert.Equal((80m, 5m), ((await Find(row.Id))!.Price, (await Find(added.Id))!.Price));

        added.Price = 6;
        await _rows.BulkUpdateAsync([added]);
        Assert.Equal(6m, (await Find(added.Id))!.Price);

        // The flag is stored inverted: false sets LockSynchronization to true, and true clears it.
        await _rows.UpdateCoveragePlanSyncAsync([row.Id], false);
        Assert.True((await Find(row.Id))!.LockSynchronization);
        await _rows.UpdateCoveragePlanSyncAsync([row.Id], true);
        Assert.False((await Find(row.Id))!.LockSynchronization);

        await _rows.BulkDeleteAsync([read[0], added]);
        Assert.Null(await Find(row.Id));
        Assert.Null(await Find(added.Id));
    }
}
