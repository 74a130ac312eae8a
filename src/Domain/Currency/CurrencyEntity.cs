/*
 * Guid-keyed currency with required code, name, secondary-language name and description.
 */
using Volo.Abp.Domain.Entities;

namespace Melteria.Masterdata.Currency;

public class CurrencyEntity : Entity<Guid>
{
    public string Code { get; set; } = null!;

    public string Name { get; set; } = null!;

    public string SecondaryLanguageName { get; set; } = null!;

    public string Description { get; set; } = null!;
}
