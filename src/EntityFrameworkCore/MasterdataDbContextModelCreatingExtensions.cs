/*
 * Supplies the masterdata part of the EF Core model as an extension on ModelBuilder, called from
 * the context's OnModelCreating. It first declares a set of value types as owned, grouped by the
 * aggregate that holds them. EF then stores them with their owner rather than as standalone
 * entities. It finishes by applying every entity configuration class found in the context's
 * assembly.
 */
using Melteria.Masterdata.BodyPart;
using Melteria.Masterdata.City;
using Melteria.Masterdata.Region;
using Melteria.Masterdata.RequestPortal;
using Melteria.Masterdata.Room;
using Melteria.Masterdata.State;
using Microsoft.EntityFrameworkCore;
using Volo.Abp;

namespace Melteria.Masterdata.EntityFrameworkCore;

public static class MasterdataDbContextModelCreatingExtensions
{
    public static void ConfigureMasterdata(
        this ModelBuilder builder)
    {
        // A null builder throws ArgumentNullException here, before any type is registered.
        Check.NotNull(builder, nameof(builder));
        // An owned type has no key of its own and is loaded and saved only together with its
        // owning entity. Declaring these before the configurations run means any configuration
        // that references them already sees them as owned.
        builder.Owned<Service.ServiceBodyPartValueObject>();
        builder.Owned<Service.ServiceClassificationValueObject>();
        builder.Owned<Service.ServiceServiceGroupValueObject>();
        builder.Owned<Service.AdditionalRequiredServicesValueObject>();

        builder.Owned<Branch.BranchAdditionalInfoValueObject>();
        builder.Owned<Branch.BranchPacsRouterRealIPValueObject>();
        builder.Owned<Branch.BranchPacsRouterLocalIPValueObject>();
        builder.Owned<Branch.BranchWorkingTimeValueObject>();
        builder.Owned<Branch.BranchLocalUserValueObject>();
        builder.Owned<Branch.BranchPriceListValueObject>();


        builder.Owned<Provider.ProviderAddressValueObject>();
        builder.Owned<Provider.ProviderAdditionalInfoValueObject>();
        builder.Owned<Provider.ProviderLogValueObject>();
        // Being marked owned here decides how EF treats these types, whatever their names say.
        builder.Owned<Provider.ProviderBranchPortalDataEntity>();
        builder.Owned<Provider.ProviderResponsibleSalesValueObject>();
        builder.Owned<Provider.BranchPortalDataValueObject>();
        builder.Owned<Provider.ProviderDocumentValueObject>();
        builder.Owned<Provider.ProviderExtraInputEntity>();
        builder.Owned<Provider.DDLInputOptionEntity>();


        builder.Owned<MainPriceList.MainPriceListLogValueObject>();
        builder.Owned<MainPriceListService.MainPriceListValueObject>();
        builder.Owned<MainPriceListService.MainPriceListServiceValueObject>();

        builder.Owned<Modality.ModalityGroupValueObject>();
        builder.Owned<Modality.ModalityBranchValueObject>();
        builder.Owned<Modality.ModalityRoomValueObject>();
        builder.Owned<Modality.ModalityQuestionerValueObject>();
        builder.Owned<ModalityService.ModalityValueObject>();
        builder.Owned<ModalityService.ModalityServiceValueObject>();

        builder.Owned<CoveragePlan.CoveragePlanCurrencyValueObject>();
        builder.Owned<CoveragePlan.CoveragePlanInsuranceProviderValueObject>();
        builder.Owned<CoveragePlan.CoveragePlanPriceListValueObject>();
        builder.Owned<CoveragePlan.CoveragePlanBranchValueObject>();
        builder.Owned<CoveragePlan.CoveragePlanProviderCategoryValueObject>();
        builder.Owned<CoveragePlan.CoveragePlanDocumentValueObject>();

        // Adding a new value type to an entity means registering it here too, unless its
        // configuration class declares the ownership itself.
        builder.Owned<LocalUserLog>();

        builder.Owned<RoomWorkingTimeValueObject>();
        builder.Owned<RoomPerformingPhysicianValueObject>();

        builder.Owned<StateCountryValueObject>();
        builder.Owned<CityCountryValueObject>();
        builder.Owned<CityStateValueObject>();
        builder.Owned<RegionCountryValueObject>();
        builder.Owned<RegionStateValueObject>();
        builder.Owned<RegionCityValueObject>();

        builder.Owned<RequestHandlerValueObject>();

        // This scans the assembly holding MasterdataDbContext for IEntityTypeConfiguration classes
        // and applies each one. A new configuration class placed in that assembly is picked up
        // without any registration here.
        builder.ApplyConfigurationsFromAssembly(typeof(MasterdataDbContext).Assembly);
    }
}
