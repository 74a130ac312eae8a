/*
 * Byte-backed version kinds numbered from 1, so the default value 0 matches none of them.
 */
namespace Melteria.Masterdata.CoveragePlan;

public enum CoveragePlanPriceListVersionType : byte
{
    ParentPriceList = 1,
    CompPriceList = 2,
    LastCompPriceList = 3,
}
