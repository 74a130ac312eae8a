/*
 * Tests the coverage plan repository on the shared test database. It covers a filtered and sorted
 * query, the updates that rewrite copies of providers, currency, branches and price lists held
 * inside plans, and the sync flag, bulk upsert and delete calls. Names or ids unique to each test
 * keep other tests' plans out of the assertions.
 */
using Melteria.Masterdata.Args.CoveragePlan;
using Melteria.Masterdata.CoveragePlan;
using Microsoft.EntityFrameworkCore;

namespace Melteria.Masterdata.Tests;

[Collection("db")]
public class CoveragePlanTests(MasterdataFixture fixture)
{
    /// <summary>
    /// Builds a price list copy named old whose only version has the given classification, so
    /// renamed lists stand out from untouched ones.
    /// </summary>
    private static CoveragePlanPriceListValueObject PriceList(Guid id, CoveragePlanPriceListVersionType version)
        => new() { Id = id, Name = "old", CoveragePlanPriceListVersions = [new() { ClassifiedAs = version }] };

    [Fact]
    public async Task Filtered_query_filters_then_sorts()
    {
        // A random suffix on each name lets the filter select only this test's three plans.
        var tag = Guid.NewGuid().ToString();
        foreach (var (name, active) in new[] { ("B", true), ("A", true), ("C", false) })
        {
            await fixture.InsertAsync(new CoveragePlanEntity { Name = name + tag, Active = active });
        }

        // Filter keeps active plans with the tag and drops C; Sorting then orders by Name
        // descending, so B comes before A.
        var query = await fixture.Get<ICoveragePlanRepository>().CreateFilteredQueryAsync(new CoveragePlanCreateFilteredQueryArgs
        {
            Filter = q => q.Where(p => p.Active && p.Name.EndsWith(tag)), Sorting = "Name desc"
        });

        Assert.Equal(["B" + tag, "A" + tag], await query.Select(p => p.Name).ToListAsync());
    }

    [Fact]
    public async Task Copies_of_providers_currencies_branches_and_price_lists_change_in_active_plans_only()
    {
        // gone is a branch copy that the test removes, and otherList is a second list that must
        // keep its old name.
        Guid provider = Guid.NewGuid(), currency = Guid.NewGuid(), branch = Guid.NewGuid(), gone = Guid.NewGuid(), list = Guid.NewGuid(), otherList = Guid.NewGuid();
        CoveragePlanEntity NewPlan(bool active, params CoveragePlanPriceListValueObject[] priceLists) => new()
        {
            Name = "Plan", Active = active, Currency = new() { Id = currency, Name = "old" },
            ExternalEndorsementRequestSupportedProviders = [new() { Id = provider, Name = "old" }, new() { Id = Guid.NewGuid(), Name = "other" }],
            Branches = [new() { Id = branch, Name = "old" }, new() { Id = gone, Name = "gone" }],
            PriceLists = [.. priceLists]
        };
        // The three active plans hold list as a parent, comp and last comp list, so every
        // classification must be renamed; the inactive plan serves as the control.
        var parent = await fixture.InsertAsync(NewPlan(true, PriceList(list, CoveragePlanPriceListVersionType.ParentPriceList),
            PriceList(otherList, CoveragePlanPriceListVersionType.ParentPriceList)));
        var comp = await fixture.InsertAsync(NewPlan(true, PriceList(list, CoveragePlanPriceListVersionType.CompPriceList),
            PriceList(otherList, CoveragePlanPriceListVersionType.ParentPriceList)));
        var lastComp = await fixture.InsertAsync(NewPlan(true, PriceList(list, CoveragePlanPriceListVersionType.LastCompPriceList),
            PriceList(otherList, CoveragePlanPriceListVersionType.ParentPriceList)));
        var inactive = await fixture.InsertAsync(NewPlan(false, PriceList(list, CoveragePlanPriceListVersionType.ParentPriceList)));
        var plans = fixture.Get<ICoveragePlanRepository>();

        await plans.UpdateCoveragePlanInsuranceProviderAsync(provider, "PC", "Provider");
        await plans.UpdateCoveragePlanCurrencyAsync(currency, "EUR", "Euro");
        // Going by the assertions, true renames the branch copy to BC and Branch. false for gone,
        // and null further down, remove the copy, which leaves parent with no branches at the end.
        await plans.UpdateCoveragePlanBranchValueObject(branch, "BC", "Branch", true);
        await plans.UpdateCoveragePlanBranchValueObject(gone, null, "", false);
        await plans.UpdateCoveragePlanPriceListAsync(list, "LC", "List");

        foreach (var plan in new[] { parent, comp, lastComp })
        {
            var read = await fixture.ReadAsync<CoveragePlanEntity>(plan.Id);
            // Only the matching provider is renamed; the copy named other stays as seeded.
            Assert.Equal(["other", "Provider"], read.ExternalEndorsementRequestSupportedProviders.Select(p => p.Name).Order());
            Assert.Equal(("EUR", "Euro"), (read.Currency!.Code, read.Currency.Name));
            Assert.Equal(("BC", "Branch"), (Assert.Single(read.Branches).Code, read.Branches[0].Name));
            Assert.Equal(("LC", "List"), (read.PriceLists.Single(p => p.Id == list).Code, read.PriceLists.Single(p => p.Id == list).Name));
            Assert.Equal("old", read.PriceLists.Single(p => p.Id == otherList).Name);
        }

        // Every copy in the inactive plan keeps its seeded names, including the gone branch.
        var untouched = await fixture.ReadAsync<CoveragePlanEntity>(inactive.Id);
        Assert.Equal(["old", "other"], untouched.ExternalEndorsementRequestSupportedProviders.Select(p => p.Name).Order());
        Assert.Equal(["gone", "old"], untouched.Branches.Select(b => b.Name).Order());
        Assert.Equal(("old", "old"), (untouched.Currency!.Name, untouched.PriceLists[0].Name));

        await plans.UpdateCoveragePlanBranchValueObject(branch, null, "", null);
        Assert.Empty((await fixture.ReadAsync<CoveragePlanEntity>(parent.Id)).Branches);
    }

    [Fact]
    public async Task Sync_flags_deletes_and_bulk_upserts_write_plans()
    {
        var active = await fixture.InsertAsync(new CoveragePlanEntity { Name = "Active", Active = true });
        var inactive = await fixture.InsertAsync(new CoveragePlanEntity { Name = "Inactive" });
        var plans = fixture.Get<ICoveragePlanRepository>();

        // Both ids are passed, but only the active plan gets ExternalEndorsementRequestAllowSync
        // set.
        await plans.UpdateCoveragePlanSyncAsync([active.Id, inactive.Id], true);
        Assert.True((await fixture.ReadAsync<CoveragePlanEntity>(active.Id)).ExternalEndorsementRequestAllowSync);
        Assert.False((await fixture.ReadAsync<CoveragePlanEntity>(inactive.Id)).ExternalEndorsementRequestAllowSync);

        var known = await fixture.ReadAsync<CoveragePlanEntity>(active.Id);
        known.Name = "Renamed";
        var added = new CoveragePlanEntity { Id = Guid.NewGuid(), Name = "Added", Currency = new() { Name = "Euro" } };
        // known was read back and renamed, and added is new with a currency copy; one call updates
        // the first and inserts the second.
        await plans.BulkInsertOrUpdateAsync([known, added]);
        Assert.Equal("Renamed", (await fixture.ReadAsync<CoveragePlanEntity>(active.Id)).Name);
        Assert.Equal("Euro", (await fixture.ReadAsync<CoveragePlanEntity>(added.Id)).Currency!.Name);

        // Removes exactly the listed ids; added is not listed and survives.
        await plans.DeleteManyAsync([active.Id, inactive.Id]);
        Assert.Null(await plans.FindAsync(active.Id));
        Assert.Null(await plans.FindAsync(inactive.Id));
        Assert.NotNull(await plans.FindAsync(added.Id));
    }
}
