/*
 * Declares the Entity Framework Core tables that a masterdata database context must expose, as
 * read-only DbSet properties. They cover distributed event records, enum lookup entities and
 * reference data such as services, prices, branches, rooms, providers, regions and reasons. Code
 * that depends on this interface, rather than on a concrete context, queries and changes these
 * sets through it. The implementing class supplies the model mapping and the database connection.
 */
using Melteria.Masterdata.AdditionalInfo;
using Melteria.Masterdata.AdditionalInfoType;
using Melteria.Masterdata.Branch;
using Melteria.Masterdata.BodyPart;
using Melteria.Masterdata.CancelReason;
using Melteria.Masterdata.Category;
using Melteria.Masterdata.Classification;
using Melteria.Masterdata.CoveragePlan;
using Melteria.Masterdata.CrossTenentProvider;
using Melteria.Masterdata.Currency;
using Melteria.Masterdata.DiscountReason;
using Melteria.Masterdata.EnumEntity;
using Melteria.Masterdata.MainPriceList;
using Melteria.Masterdata.MainPriceListService;
using Melteria.Masterdata.Modality;
using Melteria.Masterdata.ModalityService;
using Melteria.Masterdata.Region;
using Melteria.Masterdata.RefundReason;
using Melteria.Masterdata.RequestPortal;
using Melteria.Masterdata.Room;
using Melteria.Masterdata.Service;
using Melteria.Masterdata.ServiceGroup;
using Melteria.Masterdata.ServicePrice;
using Melteria.Masterdata.ServiceType;
using Microsoft.EntityFrameworkCore;
using Volo.Abp.Data;
using Volo.Abp.EntityFrameworkCore;
using Volo.Abp.EntityFrameworkCore.DistributedEvents;

namespace Melteria.Masterdata.EntityFrameworkCore
{
    /// <summary>
    /// ABP resolves the connection string for this context by the name "Masterdata", so that key
    /// should be present in configuration; otherwise ABP falls back to the default connection
    /// string.
    /// </summary>
    [ConnectionStringName("Masterdata")]
    public interface IMasterdataDbContext : IEfCoreDbContext
    {
        /// <summary>
        /// These hold ABP distributed event records: outgoing events waiting to be published and
        /// incoming events received for handling, kept in the same database as the masterdata.
        /// </summary>
        DbSet<OutgoingEventRecord> OutgoingEvents { get; }
        DbSet<IncomingEventRecord> IncomingEvents { get; }

        /// <summary>
        /// Each enum-backed value set is stored as its own entity table, so it can be queried and
        /// joined like any other reference data.
        /// </summary>
        DbSet<ServicePriceTypeEnumEntity> ServicePriceTypeEnums { get; }
        DbSet<ObligatorinessEnumEntity> ObligatorinessEnums { get; }

        DbSet<PriorityEnumEntity> PriorityEnums { get; }

        DbSet<ServiceTypeEnumEntity> ServiceTypeEnums { get; }

        DbSet<ReportStatusEnumEntity> ReportStatusEnums { get; }

        DbSet<GenderEnumEntity> GenderEnums { get; }

        DbSet<BodyPartEntity> BodyParts { get; }

        DbSet<CategoryEntity> Categories { get; }

        DbSet<ClassificationEntity> Classifications { get; }

        DbSet<CurrencyEntity> Currencies { get; }

        DbSet<ServiceGroupEntity> ServiceGroups { get; }

        DbSet<ServiceTypeEntity> ServiceTypes { get; }

        DbSet<ServiceEntity> Services { get; }

        DbSet<ServicePriceEntity> ServicePrices { get; }

        DbSet<CrossTenentProviderEntity> CrossTenentProviders { get; }

        DbSet<BranchEntity> Branches { get; }

        DbSet<RoomEntity> Rooms { get; }

        /// <summary>
        /// Names written with a namespace prefix, such as this one, are not covered by the using
        /// directives above, so the compiler resolves them through the enclosing namespaces.
        /// </summary>
        DbSet<Provider.ProviderEntity> Providers { get; }

        DbSet<AdditionalInfoTypeEntity> AdditionalInfoTypes { get; }

        DbSet<AdditionalInfo.AdditionalInfoEntity> AdditionalInfo { get; }

        DbSet<ModalityEntity> Modalities { get; }

        DbSet<ModalityServiceEntity> ModalityServices { get; }

        DbSet<ModalityGroup.ModalityGroupEntity> ModalityGroups { get; }

        DbSet<Country.CountryEntity> Countries { get; }

        DbSet<State.StateEntity> States { get; }

        DbSet<City.CityEntity> Cities { get; }

        DbSet<RegionEntity> Regions { get; }

        DbSet<MainPriceListEntity> MainPriceLists { get; }

        DbSet<MainPriceListServiceEntity> MainPriceListServices { get; }

        DbSet<ProviderCategory.ProviderCategoryEntity> ProviderCategories { get; }

        DbSet<CoveragePlanEntity> CoveragePlans { get; }

        DbSet<LocalUserEntity> LocalUsers { get; }


        DbSet<IdentityType.IdentityTypeEntity> IdentityTypes { get; }
        DbSet<Nationality.NationalityEntity> Nationalities { get; }
        DbSet<Title.TitleEntity> Titles { get; }


        DbSet<CancelReasonEntity> CancelReasons { get; }
        DbSet<DiscountReasonEntity> DiscountReasons { get; }
        DbSet<RefundReasonEntity> RefundReasons { get; }
        DbSet<RequestTypeHandlerEntity> RequestTypeHandlers { get; }
    }
}
