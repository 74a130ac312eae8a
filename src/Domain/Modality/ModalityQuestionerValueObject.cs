/*
 * Empty class used as a modality's optional questioner copy.
 */
namespace Melteria.Masterdata.Modality;

public class ModalityQuestionerValueObject;
