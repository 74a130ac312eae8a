/*
 * Wires the masterdata EF Core layer into ABP: it sets an Npgsql switch early, then registers
 * MasterdataDbContext with repositories for its entities.
 */
using System;
using Melteria.Masterdata;
using Microsoft.Extensions.DependencyInjection;
using Volo.Abp.EntityFrameworkCore;
using Volo.Abp.Modularity;
using EFCore.BulkExtensions;
using Volo.Abp.Data;


namespace Melteria.Masterdata.EntityFrameworkCore;

[DependsOn(typeof(MasterdataDomainModule), typeof(AbpEntityFrameworkCoreModule))]
public class MasterdataEntityFrameworkCoreModule : AbpModule
{
    public override void PreConfigureServices(ServiceConfigurationContext context)
    {
        base.PreConfigureServices(context);
        // This restores Npgsql's legacy DateTime-to-timestamp handling for the whole process.
        // AppContext switches must be set before Npgsql first reads them, which is why it happens
        // in the pre-configure phase.
        AppContext.SetSwitch("Npgsql.EnableLegacyTimestampBehavior", true);
    }

    public override void ConfigureServices(ServiceConfigurationContext context)
    {

        context.Services.AddAbpDbContext<MasterdataDbContext>(options =>
        {
            /* Remove "includeAllEntities: true" to create
             * default repositories only for aggregate roots */
            options.AddDefaultRepositories(includeAllEntities: true);
        });
    }
}
