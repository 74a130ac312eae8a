/*
 * ABP module type with no members of its own.
 */
using Volo.Abp.Modularity;

namespace Melteria.Masterdata;

public class MasterdataDomainModule : AbpModule;
