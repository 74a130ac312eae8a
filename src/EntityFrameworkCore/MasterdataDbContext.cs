/*
 * Defines the EF Core context for masterdata, with a DbSet per entity table plus the ABP event
 * outbox and inbox tables. The model is built in three steps: first the masterdata mapping from
 * ConfigureMasterdata (owned types and the assembly's entity configurations), then ABP's
 * base-class handling, then the outbox and inbox mappings. Types marked owned there have no DbSet
 * here and are reached only through their owning entity. That is why the repositories reach them
 * through navigations and SelectMany.
 */
using Melteria.Masterdata.AdditionalInfo;
using Melteria.Masterdata.AdditionalInfoType;
using Melteria.Masterdata.BodyPart;
using Melteria.Masterdata.Branch;
using Melteria.Masterdata.CancelReason;
using Melteria.Masterdata.Category;
using Melteria.Masterdata.City;
using Melteria.Masterdata.Classification;
using Melteria.Masterdata.Country;
using Melteria.Masterdata.CoveragePlan;
using Melteria.Masterdata.CrossTenentProvider;
using Melteria.Masterdata.Currency;
using Melteria.Masterdata.DiscountReason;
using Melteria.Masterdata.EntityFrameworkCore;
using Melteria.Masterdata.EnumEntity;
using Melteria.Masterdata.IdentityType;
using Melteria.Masterdata.MainPriceList;
using Melteria.Masterdata.MainPriceListService;
using Melteria.Masterdata.Modality;
using Melteria.Masterdata.ModalityGroup;
using Melteria.Masterdata.ModalityService;
using Melteria.Masterdata.Nationality;
using Melteria.Masterdata.Provider;
using Melteria.Masterdata.ProviderCategory;
using Melteria.Masterdata.RefundReason;
using Melteria.Masterdata.Region;
using Melteria.Masterdata.RequestPortal;
using Melteria.Masterdata.Room;
using Melteria.Masterdata.Service;
using Melteria.Masterdata.ServiceGroup;
using Melteria.Masterdata.ServicePrice;
using Melteria.Masterdata.ServiceType;
using Melteria.Masterdata.State;
using Melteria.Masterdata.Title;
using Microsoft.EntityFrameworkCore;
using Volo.Abp.Data;
using Volo.Abp.EntityFrameworkCore;
using Volo.Abp.EntityFrameworkCore.DistributedEvents;

namespace Melteria.Masterdata.EntityFrameworkCore;

/// <summary>
/// ABP resolves the connection string named Masterdata for this context, so masterdata can live in
/// a database separate from the rest of the application.
/// </summary>
[ConnectionStringName("Masterdata")]
public class MasterdataDbContext :
    AbpDbContext<MasterdataDbContext>,
    IMasterdataDbContext
{

    /* Add DbSet properties for your Aggregate Roots / Entities here. */
    public DbSet<OutgoingEventRecord> OutgoingEvents { get; set; }
    /// <summary>
    /// These two sets back ABP's distributed event bus. Outgoing events are saved in the same
    /// transaction as the data change, and incoming events are recorded here. Their tables are
    /// mapped by the ConfigureEventOutbox and ConfigureEventInbox calls at the end of
    /// OnModelCreating.
    /// </summary>
    public DbSet<IncomingEventRecord> IncomingEvents { get; set; }

    // EnumClasses
    public DbSet<ServicePriceTypeEnumEntity> ServicePriceTypeEnums { get; set; }
    /// <summary>
    /// Each enum entity gets its own table, so enum values can be joined and listed like ordinary
    /// rows.
    /// </summary>
    public DbSet<ObligatorinessEnumEntity> ObligatorinessEnums { get; set; }
    public DbSet<PriorityEnumEntity> PriorityEnums { get; set; }
    public DbSet<ServiceTypeEnumEntity> ServiceTypeEnums { get; set; }
    public DbSet<ReportStatusEnumEntity> ReportStatusEnums { get; set; }
    public DbSet<GenderEnumEntity> GenderEnums { get; set; }

    //Masterdata
    public DbSet<BodyPartEntity> BodyParts { get; set; }
    public DbSet<CategoryEntity> Categories { get; set; }
    public DbSet<ClassificationEntity> Classifications { get; set; }
    public DbSet<CurrencyEntity> Currencies { get; set; }
    public DbSet<ServiceGroupEntity> ServiceGroups { get; set; }
    public DbSet<ServiceTypeEntity> ServiceTypes { get; set; }
    public DbSet<ServiceEntity> Services { get; set; }
    public DbSet<ServicePriceEntity> ServicePrices { get; set; }
    public DbSet<CrossTenentProviderEntity> CrossTenentProviders { get; set; }
    public DbSet<BranchEntity> Branches { get; set; }
    public DbSet<RoomEntity> Rooms { get; set; }
    public DbSet<ProviderEntity> Providers { get; set; }
    public DbSet<AdditionalInfoTypeEntity> AdditionalInfoTypes { get; set; }
    public DbSet<AdditionalInfoEntity> AdditionalInfo { get; set; }
    public DbSet<ModalityEntity> Modalities { get; set; }
    public DbSet<ModalityServiceEntity> ModalityServices { get; set; }
    public DbSet<ModalityGroupEntity> ModalityGroups { get; set; }
    public DbSet<CountryEntity> Countries { get; set; }
    public DbSet<StateEntity> States { get; set; }
    public DbSet<CityEntity> Cities { get; set; }
    public DbSet<RegionEntity> Regions { get; set; }
    public DbSet<ProviderCategoryEntity> ProviderCategories { get; set; }
    public DbSet<MainPriceListEntity> MainPriceLists { get; set; }
    public DbSet<MainPriceListServiceEntity> MainPriceListServices { get; set; }
    public DbSet<CoveragePlanEntity> CoveragePlans { get; set; }
    public DbSet<LocalUserEntity> LocalUsers { get; set; }
    public DbSet<IdentityTypeEntity> IdentityTypes { get; set; }
    public DbSet<NationalityEntity> Nationalities { get; set; }
    public DbSet<TitleEntity> Titles { get; set; }
    public DbSet<CancelReasonEntity> CancelReasons { get; set; }
    public DbSet<DiscountReasonEntity> DiscountReasons { get; set; }
    public DbSet<RefundReasonEntity> RefundReasons { get; set; }
    public DbSet<RequestTypeHandlerEntity> RequestTypeHandlers { get; set; }




    /// <summary>
    /// The options come from dependency injection, registered through AddAbpDbContext in the EF
    /// Core module.
    /// </summary>
    public MasterdataDbContext(DbContextOptions<MasterdataDbContext> options)
        : base(options)
    {

    }

    /// <summary>
    /// A new entity needs both a DbSet above and, if it has special mapping, a configuration class
    /// in this assembly. ConfigureMasterdata picks up configuration classes automatically.
    /// </summary>
    protected override void OnModelCreating(ModelBuilder builder)
    {
        /* Include modules to your migration db context */

        builder.ConfigureMasterdata();

        // This runs after the masterdata mapping, so ABP's base handling for each registered
        // entity type is applied on top of mappings that are already complete.
        base.OnModelCreating(builder);

        // The outbox and inbox mappings come last and give the two event sets above their ABP
        // table configuration.
        builder.ConfigureEventOutbox();
        builder.ConfigureEventInbox();
    }
}
