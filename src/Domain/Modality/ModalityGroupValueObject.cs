/*
 * Empty class used as a modality's optional group copy.
 */
namespace Melteria.Masterdata.Modality;

public class ModalityGroupValueObject;
