/*
 * Id and name of a service for UpdateServiceValueObjectAsync.
 */
namespace Melteria.Masterdata.Args.ModalityService;

public class ModalityServiceValueObjectArgs
{
    public Guid Id { get; set; }

    public string Name { get; set; } = null!;
}
