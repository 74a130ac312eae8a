/*
 * Log entry holding only the id of its user.
 */
namespace Melteria.Masterdata.BodyPart;

public class LocalUserLog
{
    public Guid UserId { get; set; }
}
