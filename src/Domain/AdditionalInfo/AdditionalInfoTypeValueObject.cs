/*
 * Empty class used as the optional type of an additional-info entity.
 */
namespace Melteria.Masterdata.AdditionalInfo;

public class AdditionalInfoTypeValueObject;
