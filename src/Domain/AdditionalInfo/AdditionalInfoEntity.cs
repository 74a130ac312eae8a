/*
 * Stores one additional-info value attached to another record, named by EntityType and
 * EntityTypeId, with an optional type.
 */
using Volo.Abp.Domain.Entities;

namespace Melteria.Masterdata.AdditionalInfo;

public class AdditionalInfoEntity : Entity<Guid>
{
    public string AdditionalInfoValue { get; set; } = null!;

    public string EntityType { get; set; } = null!;

    public Guid EntityTypeId { get; set; }

    public AdditionalInfoTypeValueObject? AdditionalInfoType { get; set; }
}
