/*
 * Document text and description tied to a provider id.
 */
namespace Melteria.Masterdata.Provider;

public class ProviderDocumentValueObject
{
    public Guid ProviderId { get; set; }

    public string Text { get; set; } = null!;

    public string Description { get; set; } = null!;
}
