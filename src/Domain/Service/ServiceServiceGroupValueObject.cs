/*
 * Service group reference type held by a service, declared with no members.
 */
namespace Melteria.Masterdata.Service;

public class ServiceServiceGroupValueObject;
