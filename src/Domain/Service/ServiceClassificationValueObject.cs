/*
 * Classification reference on a service, holding only the classification id.
 */
namespace Melteria.Masterdata.Service;

public class ServiceClassificationValueObject
{
    public Guid ClassificationId { get; set; }
}
