/*
 * Provider entry with a cross-tenant id and required Arabic and English names.
 */
using Volo.Abp.Domain.Entities;

namespace Melteria.Masterdata.CrossTenentProvider;

public class CrossTenentProviderEntity : Entity<Guid>
{
    public Guid CrossTenantId { get; set; }

    public string NameArabic { get; set; } = null!;

    public string NameEnglish { get; set; } = null!;
}
