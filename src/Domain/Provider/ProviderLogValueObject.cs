/*
 * Log entry for a provider: copies of its id, code and name, the action text and the creator id.
 */
namespace Melteria.Masterdata.Provider;

public class ProviderLogValueObject
{
    public Guid ProviderId { get; set; }

    public string ProviderCode { get; set; } = null!;

    public string ProviderName { get; set; } = null!;

    public string LogAction { get; set; } = null!;

    public Guid CreatorId { get; set; }
}
