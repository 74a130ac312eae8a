/*
 * Extra input field defined for a provider, with field name and type strings and a DDLOptions list
 * of options, empty by default.
 */
namespace Melteria.Masterdata.Provider;

public class ProviderExtraInputEntity
{
    public Guid Id { get; set; }

    public Guid ProviderId { get; set; }

    public string ProviderName { get; set; } = null!;

    public string FieldName { get; set; } = null!;

    public string FieldType { get; set; } = null!;

    public List<DDLInputOptionEntity> DDLOptions { get; set; } = [];
}
