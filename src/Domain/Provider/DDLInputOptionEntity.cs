/*
 * One option id and value for a provider extra input, linked by ProviderExtraInputId.
 */
namespace Melteria.Masterdata.Provider;

public class DDLInputOptionEntity
{
    public Guid Id { get; set; }

    public Guid ProviderExtraInputId { get; set; }

    public string OptionId { get; set; } = null!;

    public string OptionValue { get; set; } = null!;
}
