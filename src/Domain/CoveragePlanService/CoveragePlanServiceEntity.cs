/*
 * Price line for one service under one coverage plan, holding decimal amounts and percentages, an
 * integer reporting time, sync and local-list flags, and copies of the plan, the optional main
 * price list and the service.
 */
using Volo.Abp.Domain.Entities;

namespace Melteria.Masterdata.CoveragePlanService;

public class CoveragePlanServiceEntity : Entity<Guid>
{
    public decimal ServicePrice { get; set; }

    public decimal PatientPercentage { get; set; }

    public decimal PatientPrice { get; set; }

    public decimal InsuranceCoveragePercentage { get; set; }

    public decimal InsuranceCoveragePrice { get; set; }

    public int DefaultReportingTime { get; set; }

    public decimal Coverage { get; set; }

    public decimal Discount { get; set; }

    public decimal Price { get; set; }

    public bool LockSynchronization { get; set; }

    public bool LocalPriceList { get; set; }

    /// <summary>
    /// Plan and service are non-null by declaration but stay null until assigned.
    /// </summary>
    public CoveragePlanCodeNameValueObject CoveragePlan { get; set; } = null!;

    public CoveragePlanMainPriceListCodeNameValueObject? MainPriceList { get; set; }

    public CoveragePlanServiceCodeNameValueObject Service { get; set; } = null!;
}
