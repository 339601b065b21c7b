/*
 * Parameterless delegate for a dialog's confirm action.
 */
namespace ClientDelegateEvent
{
    public delegate void DialogSureEvent();
}
