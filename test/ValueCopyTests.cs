/*
 * Integration tests check that the masterdata repositories keep embedded copies of other records
 * (names, codes and whole nested value objects) in step when the source changes, delete dependent
 * rows by the source id, and run bulk writes. Each test inserts rows through the shared fixture,
 * calls a repository method keyed by the source id, then reads the rows back. The checks confirm
 * that matching rows changed and that rows with other ids stayed as they were. Every key is a
 * fresh Guid, so rows from different tests never match each other's update or delete filters in
 * the shared database.
 */
using Melteria.Masterdata.Args.AdditionalInfo;
using Melteria.Masterdata.Args.MainPriceListService;
using Melteria.Masterdata.Args.Modality;
using Melteria.Masterdata.Args.ModalityService;
using Melteria.Masterdata.Args.Provider;
using Melteria.Masterdata.Args.Shared;
using Melteria.Masterdata.Branch;
using Melteria.Masterdata.City;
using Melteria.Masterdata.MainPriceListService;
using Melteria.Masterdata.Modality;
using Melteria.Masterdata.ModalityService;
using Melteria.Masterdata.Provider;
using Melteria.Masterdata.Region;
using Melteria.Masterdata.Room;
using Melteria.Masterdata.Service;
using Microsoft.EntityFrameworkCore;

namespace Melteria.Masterdata.Tests;

/// <summary>
/// Tests in the xUnit "db" collection share one fixture instance and do not run in parallel with
/// each other, so they can write to the same database without interleaving.
/// </summary>
[Collection("db")]
public class ValueCopyTests(MasterdataFixture fixture)
{
    /// <summary>
    /// Builds a branch additional-info entry for branch code "B" with a fixed value, so tests vary
    /// only the type id and name.
    /// </summary>
    private static BranchAdditionalInfoValueObject Info(Guid typeId, string name)
        => new() { BranchCode = "B", AdditionalInfoTypeId = typeId, AdditionalInfoTypeName = name, AdditionalInfoValue = "v" };

    [Fact]
    public async Task Branch_copies_of_additional_info_price_lists_and_users_follow_their_source()
    {
        // Branch has entries for typeA and typeB. Only list and user are later used as update
        // keys; the second price list and typeC exist to prove that non-matching ids are left
        // alone or handled.
        Guid typeA = Guid.NewGuid(), typeB = Guid.NewGuid(), typeC = Guid.NewGuid(), list = Guid.NewGuid(), user = Guid.NewGuid();
        var branch = await fixture.InsertAsync(new BranchEntity
        {
            Code = "B", Name = "South", Address = "2 South Road", PacsRouterAEtitle = "SOUTH", MapsLocation = new GeoLocation(1, 2),
            AdditionalInfo = [Info(typeA, "a"), Info(typeB, "b")],
            PriceLists = [new() { PriceListId = list, PriceListName = "old" }, new() { PriceListId = Guid.NewGuid(), PriceListName = "other" }],
            ResponsiblePersonals = [new() { BranchCode = "B", UserId = user, UserName = "sam" }]
        });
        var branches = fixture.Get<IBranchRepository>();

        // The update is keyed by branch id plus the type id inside the args. Only the typeA entry
        // should take the new name "A" and code "CA"; the typeB entry keeps "b".
        await branches.UpdateBranchAdditionalInfoAsync(branch.Id, new() { AdditionalInfoTypeId = typeA, AdditionalInfoTypeName = "A", AdditionalInfoTypeCode = "CA" });
        // Reads through the repository's own no-tracking query rather than the fixture, so the
        // result comes from the database and not from a tracked instance.
        var read = await (await branches.GetQueryableWithNoTrackingAsync()).SingleAsync(b => b.Id == branch.Id);
        Assert.Equal(["A", "b"], read.AdditionalInfo.Select(i => i.AdditionalInfoTypeName).Order());
        Assert.Equal("CA", read.AdditionalInfo.Single(i => i.AdditionalInfoTypeId == typeA).AdditionalInfoTypeCode);

        // The branch has no typeC entry. The assertion below requires every entry of the branch to
        // end up with typeC and "C", so this call must not behave as a no-op for an unknown type
        // id.
        await branches.UpdateBranchAdditionalInfoAsync(branch.Id, new() { AdditionalInfoTypeId = typeC, AdditionalInfoTypeName = "C" });
        read = await fixture.ReadAsync<BranchEntity>(branch.Id);
        Assert.All(read.AdditionalInfo, i => Assert.Equal((typeC, "C"), (i.AdditionalInfoTypeId, i.AdditionalInfoTypeName)));

        // Price-list copies are matched by PriceListId across branches. The code "NEW" and name
        // "new" go only to the entry whose id is list, and "other" stays unchanged.
        await branches.UpdateBranchPriceListAsync(list, "NEW", "new");
        await branches.UpdateBranchLocalUserAsync(user, "samira");
        // A user id that no branch holds must leave the responsible-person copies unchanged and
        // must not throw.
        await branches.UpdateBranchLocalUserAsync(Guid.NewGuid(), "nobody");
        read = await fixture.ReadAsync<BranchEntity>(branch.Id);
        Assert.Equal(["new", "other"], read.PriceLists.Select(p => p.PriceListName).Order());
        Assert.Equal("NEW", read.PriceLists.Single(p => p.PriceListId == list).PriceListCode);
        // Exactly one responsible person remains, and it carries the name from the matching update
        // rather than "nobody".
        Assert.Equal("samira", Assert.Single(read.ResponsiblePersonals).UserName);
    }

    [Fact]
    public async Task City_and_region_copies_take_new_names()
    {
        // City updates are keyed by the city's own id and overwrite the embedded country and state
        // names in place.
        var city = await fixture.InsertAsync(new CityEntity { CityName = "Graz", Country = new() { CountryName = "AT" }, State = new() { StateName = "ST" } });
        await fixture.Get<ICityRepository>().UpdateCityCountryAsync(city.Id, "Austria");
        await fixture.Get<ICityRepository>().UpdateCityStateAsync(city.Id, "Styria");
        var readCity = await fixture.ReadAsync<CityEntity>(city.Id);
        Assert.Equal(("Austria", "Styria"), (readCity.Country!.CountryName, readCity.State!.StateName));

        Guid country = Guid.NewGuid(), state = Guid.NewGuid(), town = Guid.NewGuid();
        var region = await fixture.InsertAsync(new RegionEntity
        {
            RegionName = "East", Country = new() { Id = country, Name = "c" }, State = new() { Id = state, Name = "s" }, City = new() { Id = town, Name = "t" }
        });
        // Second region has the same country name "c" but a different country id. It shows that
        // region updates match on the copied id, not on the name.
        var other = await fixture.InsertAsync(new RegionEntity { RegionName = "West", Country = new() { Id = Guid.NewGuid(), Name = "c" } });
        var regions = fixture.Get<IRegionRepository>();
        await regions.UpdateRegionCountryAsync(country, "Country");
        await regions.UpdateRegionStateAsync(state, "State");
        // UpdateRegionCityAsync returns a queryable, so the read below goes through the returned
        // query. It must reflect all three earlier updates.
        var returned = await regions.UpdateRegionCityAsync(town, "City");

        var read = await returned.SingleAsync(r => r.Id == region.Id);
        Assert.Equal(("Country", "State", "City"), (read.Country!.Name, read.State!.Name, read.City!.Name));
        // The other region kept "c", because its country id never matched the updated one.
        Assert.Equal("c", (await fixture.ReadAsync<RegionEntity>(other.Id)).Country!.Name);
    }

    [Fact]
    public async Task Provider_additional_info_and_address_are_overwritten_by_their_own_ids()
    {
        Guid info = Guid.NewGuid(), address = Guid.NewGuid();
        var provider = await fixture.InsertAsync(new ProviderEntity
        {
            Name = "Dr. Lee", Code = "P1", TaxId = "T", ERPIntegrationCode = "E", EinvoiceIntegrationCode = "I",
            Address = new() { Id = address, Street = "Old Street", Zip = "1000" },
            AdditionalInfo = [NewInfo(info), NewInfo(Guid.NewGuid())]
        });
        var providers = fixture.Get<IProviderRepository>();

        // Provider additional-info entries are updated by their own entry id, not by the provider
        // id. Only the entry with id info receives the biography and years.
        await providers.UpdateProviderAdditionalInfoAsync(info, new() { Biography = "bio", YearsOfExperience = 12, ShowOnline = true });
        // The address is matched by its own id and replaced from the args as a whole. Fields the
        // args leave unset, such as Zip, are expected to become null.
        await providers.UpdateProviderAddressAsync(new UpdateProviderAdressArgs { Id = address, Street = "New Street", Latitude = 1.5 });

        var read = await fixture.ReadAsync<ProviderEntity>(provider.Id);
        Assert.Equal((12, "bio"), (read.AdditionalInfo.Single(i => i.Id == info).YearsOfExperience, read.AdditionalInfo.Single(i => i.Id == info).Biography));
        // The second info entry was never targeted, so its Biography stays null as inserted.
        Assert.Null(read.AdditionalInfo.Single(i => i.Id != info).Biography);
        // Zip "1000" is gone after the update, which proves the address was overwritten rather
        // than merged.
        Assert.Equal(("New Street", null, 1.5), (read.Address!.Street, read.Address.Zip, read.Address.Latitude));
    }

    private static ProviderAdditionalInfoValueObject NewInfo(Guid id)
        => new() { Id = id, ProviderCode = "P1", AdditionalInfoTypeName = "t", AdditionalInfoValue = "v" };

    [Fact]
    public async Task Room_branch_delete_removes_the_rooms_of_that_branch_only()
    {
        var branch = Guid.NewGuid();
        // Rooms are tied to a branch only through the BranchId in their embedded Branch value.
        var gone = await fixture.InsertAsync(new RoomEntity { Code = "R1", Name = "X-ray", Branch = new() { BranchId = branch } });
        var kept = await fixture.InsertAsync(new RoomEntity { Code = "R2", Name = "MRI", Branch = new() { BranchId = Guid.NewGuid() } });

        await fixture.Get<IRoomRepository>().DeleteRoomBranchAsync(branch);
        // Deleting by an unknown branch id must succeed and remove nothing.
        await fixture.Get<IRoomRepository>().DeleteRoomBranchAsync(Guid.NewGuid());

        Assert.Null(await fixture.Get<IRoomRepository>().FindAsync(gone.Id));
        // The room of the other branch survives, so the delete is filtered by BranchId and not
        // applied to all rooms.
        Assert.NotNull(await fixture.Get<IRoomRepository>().FindAsync(kept.Id));
    }

    /// <summary>
    /// Builds a service with one body-part entry per given id. Every entry shares the code "K" and
    /// name "Knee", so only BodyPartId tells them apart.
    /// </summary>
    private static ServiceEntity NewService(string code, Guid classification, params Guid[] bodyParts) => new()
    {
        Code = code, HISCode = "H" + code, Name = "Service " + code, Classification = new() { ClassificationId = classification },
        BodyParts = [.. bodyParts.Select(b => new ServiceBodyPartValueObject { ServiceCode = code, BodyPartId = b, BodyPartCode = "K", BodyPartName = "Knee" })]
    };

    [Fact]
    public async Task Service_deletes_body_parts_and_classified_services_and_writes_in_bulk()
    {
        Guid knee = Guid.NewGuid(), hand = Guid.NewGuid(), classification = Guid.NewGuid();
        var withKnee = await fixture.InsertAsync(NewService("S1", Guid.NewGuid(), knee, hand));
        var classified = await fixture.InsertAsync(NewService("S2", classification, knee));
        var services = fixture.Get<IServiceRepository>();

        await services.DeleteServiceBodyPartAsync(knee);
        // Only the knee entry is removed from S1; the hand entry and the service itself remain.
        Assert.Equal([hand], (await fixture.ReadAsync<ServiceEntity>(withKnee.Id)).BodyParts.Select(b => b.BodyPartId));
        await services.DeleteServiceClassificationAsync(classification);
        // Deleting by classification removes whole services, here S2. S1 survives because it was
        // built with a different random classification.
        Assert.Null(await services.FindAsync(classified.Id));
        Assert.NotNull(await services.FindAsync(withKnee.Id));

        var bulk = new List<ServiceEntity> { NewService("S3", classification, knee), NewService("S4", classification) };
        // Ids are set before the bulk insert so the rows can be read back by id afterwards.
        bulk.ForEach(s => s.Id = Guid.NewGuid());
        await services.BulkInsertAsync(bulk);
        // Reading S3 back with its single knee entry shows that the bulk insert also writes the
        // owned body-part entries.
        Assert.Single((await fixture.ReadAsync<ServiceEntity>(bulk[0].Id)).BodyParts);
        bulk[1].Name = "Renamed";
        // Bulk update writes the changed name of S4 only. S3 is not passed.
        await services.BulkUpdateAsync([bulk[1]]);
        Assert.Equal("Renamed", (await fixture.ReadAsync<ServiceEntity>(bulk[1].Id)).Name);
        // Bulk delete takes the same entity instances and removes both rows.
        await services.BulkDeleteAsync(bulk);
        Assert.Null(await services.FindAsync(bulk[0].Id));
        Assert.Null(await services.FindAsync(bulk[1].Id));
    }

    [Fact]
    public async Task Modality_room_and_branch_copies_take_new_names()
    {
        Guid room = Guid.NewGuid(), branch = Guid.NewGuid();
        var modality = await fixture.InsertAsync(new ModalityEntity
        {
            Code = "CT", Name = "CT", CommonName = "Computed tomography", Room = new() { Id = room, Name = "r" }, Branch = new() { Id = branch, Name = "b" }
        });

        // Modality copies of room and branch are matched by the copied Id and take the new Name
        // from the args.
        await fixture.Get<IModalityRepository>().UpdateRoomValueObjectAsync(new ModalityValueObjectArgs { Id = room, Name = "Room 1" });
        await fixture.Get<IModalityRepository>().UpdateBranchValueObjectAsync(new ModalityValueObjectArgs { Id = branch, Name = "North" });

        var read = await fixture.ReadAsync<ModalityEntity>(modality.Id);
        Assert.Equal(("Room 1", "North"), (read.Room!.Name, read.Branch!.Name));
    }

    /// <summary>
    /// Every link gets a fresh Id and TimeConsumed 15, so the bulk tests below can tell rows that
    /// were updated from rows that were inserted.
    /// </summary>
    private static ModalityServiceEntity NewLink(Guid modality, Guid service) => new()
    {
        Id = Guid.NewGuid(), Active = true, TimeConsumed = 15, Modality = new() { Id = modality, Name = "m" }, Service = new() { Id = service, Name = "s" }
    };

    [Fact]
    public async Task ModalityService_links_follow_their_modality_and_service_and_write_in_bulk()
    {
        Guid modality = Guid.NewGuid(), service = Guid.NewGuid();
        var link = await fixture.InsertAsync(NewLink(modality, service));
        var links = fixture.Get<IModalityServiceRepository>();

        await links.UpdateModalityValueObjectAsync(new ModalityServiceModalityValueObjectArgs { Id = modality, Name = "MRI" });
        await links.UpdateServiceValueObjectAsync(new ModalityServiceValueObjectArgs { Id = service, Name = "Knee MRI" });
        var read = await fixture.ReadAsync<ModalityServiceEntity>(link.Id);
        Assert.Equal(("MRI", "Knee MRI"), (read.Modality!.Name, read.Service!.Name));

        read.TimeConsumed = 30;
        var added = NewLink(modality, service);
        // Upsert over a mix of rows. The existing row (read) is updated to 30, and the unseen row
        // (added) is inserted with its 15.
        await links.BulkInsertOrUpdateAsync([read, added]);
        Assert.Equal(30, (await fixture.ReadAsync<ModalityServiceEntity>(link.Id)).TimeConsumed);
        Assert.Equal(15, (await fixture.ReadAsync<ModalityServiceEntity>(added.Id)).TimeConsumed);

        // Uses a modality id that no other link shares, so the DeleteModalityServiceAsync call at
        // the end cannot reach it. It is removed by BulkDeleteAsync instead.
        var bulk = NewLink(Guid.NewGuid(), service);
        await links.BulkInsertAsync([bulk]);
        bulk.Active = false;
        await links.BulkUpdateAsync([bulk]);
        Assert.False((await fixture.ReadAsync<ModalityServiceEntity>(bulk.Id)).Active);
        await links.BulkDeleteAsync([bulk]);
        Assert.Null(await links.FindAsync(bulk.Id));

        // Removes every link whose embedded modality id matches. Both link and added were built
        // with modality, so both go.
        await links.DeleteModalityServiceAsync(modality);
        Assert.Null(await links.FindAsync(link.Id));
        Assert.Null(await links.FindAsync(added.Id));
    }

    /// <summary>
    /// New price row with a fresh Id and a service copy named "old" with code "O". Only the service
    /// id and the price vary.
    /// </summary>
    private static MainPriceListServiceEntity NewPrice(Guid service, decimal price) => new()
    {
        Id = Guid.NewGuid(), ServicePrice = price, Service = new() { Id = service, Name = "old", Code = "O" }
    };

    [Fact]
    public async Task MainPriceListService_rows_follow_their_service_and_write_in_bulk()
    {
        Guid service = Guid.NewGuid(), moved = Guid.NewGuid();
        var row = await fixture.InsertAsync(NewPrice(service, 10));
        var prices = fixture.Get<IMainPriceListServiceRepository>();

        // Keyed by the old service id, the update replaces the whole embedded service, including
        // its Id. After this, row points at moved.
        await prices.UpdateMainPriceListsServiceAsync(new UpdateServiceValueObjectArgs { Id = service, Service = new() { Id = moved, Name = "new", Code = "N" } });
        var read = await fixture.ReadAsync<MainPriceListServiceEntity>(row.Id);
        Assert.Equal((moved, "new", "N"), (read.Service!.Id, read.Service.Name, read.Service.Code));

        read.ServicePrice = 20;
        var added = NewPrice(moved, 5);
        // Upsert again. The existing row is updated from 10 to 20, and added, which already points
        // at moved, is inserted with 5.
        await prices.BulkInsertOrUpdateAsync([read, added]);
        Assert.Equal(20, (await fixture.ReadAsync<MainPriceListServiceEntity>(row.Id)).ServicePrice);
        Assert.Equal(5, (await fixture.ReadAsync<MainPriceListServiceEntity>(added.Id)).ServicePrice);

        var bulk = NewPrice(Guid.NewGuid(), 1);
        await prices.BulkInsertAsync([bulk]);
        bulk.ServicePrice = 2;
        await prices.BulkUpdateAsync([bulk]);
        Assert.Equal(2, (await fixture.ReadAsync<MainPriceListServiceEntity>(bulk.Id)).ServicePrice);
        await prices.BulkDeleteAsync([bulk]);
        Assert.Null(await prices.FindAsync(bulk.Id));

        // Deleting by moved removes both row, whose service id was changed at 217, and added,
        // which was created with moved.
        await prices.DeleteMainPriceListsServiceAsync(moved);
        Assert.Null(await prices.FindAsync(row.Id));
        Assert.Null(await prices.FindAsync(added.Id));
    }
}
