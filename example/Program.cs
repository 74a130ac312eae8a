/*
 * Starts the masterdata module, makes sure the database exists, inserts one branch with a
 * responsible user, renames that user through the branch repository, then reads the branch back
 * and prints its fields and responsible names.
 */
using Melteria.Masterdata.Args.Shared;
using Melteria.Masterdata.Branch;
using Melteria.Masterdata.EntityFrameworkCore;
using Melteria.Masterdata.Example;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.DependencyInjection;
using Volo.Abp;
using Volo.Abp.Domain.Repositories;

// The application is disposed when the program ends, after ShutdownAsync below has run.
using var application = await AbpApplicationFactory.CreateAsync<MasterdataExampleModule>();
await application.InitializeAsync();
using (var scope = application.ServiceProvider.CreateScope())
{
    var services = scope.ServiceProvider;
    await services.GetRequiredService<MasterdataDbContext>().Database.EnsureCreatedAsync();

    var userId = Guid.NewGuid();
    // Random.Next excludes its upper bound, so the code is "B" plus a number from 1000 to 9998,
    // for example "B4821".
    var branch = await services.GetRequiredService<IRepository<BranchEntity, Guid>>().InsertAsync(new BranchEntity
    {
        Code = "B" + Random.Shared.Next(1000, 9999),
        Name = "Main branch",
        Address = "1 Main Street",
        PacsRouterAEtitle = "MAINPACS",
        MapsLocation = new GeoLocation(52.52, 13.40),
        ResponsiblePersonals = [new() { BranchCode = "B1", UserId = userId, UserName = "reception" }]
    });

    var branches = services.GetRequiredService<IBranchRepository>();
    await branches.UpdateBranchLocalUserAsync(userId, "front desk");

    // SingleAsync throws unless exactly one branch has the Id assigned on insert.
    var read = await (await branches.GetQueryableWithNoTrackingAsync()).SingleAsync(b => b.Id == branch.Id);
    Console.WriteLine($"Branch {read.Code} '{read.Name}' at {read.Address} ({read.MapsLocation.Latitude}, " +
        $"{read.MapsLocation.Longitude}), responsible: {string.Join(", ", read.ResponsiblePersonals.Select(p => p.UserName))}");
}

await application.ShutdownAsync();
