/*
 * Guid-keyed entity that declares no fields of its own.
 */
using Volo.Abp.Domain.Entities;

namespace Melteria.Masterdata.AccSetting;

public class AccSettingEntity : Entity<Guid>;
