/*
 * Byte-backed service kinds numbered 1 to 3, leaving the default 0 unnamed.
 */
namespace Melteria.Masterdata.Enums;

public enum ServiceTypeEnum : byte
{
    Examination = 1,
    Procedure = 2,
    Consultation = 3,
}
