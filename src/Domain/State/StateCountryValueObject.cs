/*
 * Country reference type held by a state, declared with no members.
 */
namespace Melteria.Masterdata.State;

public class StateCountryValueObject;
