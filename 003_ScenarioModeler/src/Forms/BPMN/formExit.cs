/*
 * Names the two ways a dialog can close: saving or cancelling.
 */
namespace Scenario.Modeler.Forms.BPMN
{
    public enum FormExit
    {
        SAVE,
        CANCEL
    }
}
