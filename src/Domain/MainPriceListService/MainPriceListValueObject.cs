/*
 * Empty class used as the main price list copy on service lines.
 */
namespace Melteria.Masterdata.MainPriceListService;

public class MainPriceListValueObject;
