/*
 * Roles a wizard navigation button can take, Hidden among them.
 */
namespace IXVEVO.UserInterface.CSI.ViewModel
{
    public enum ButtonFunctionType
    {
        Next,
        Back,
        Help,
        Cancel,
        Exit,
        Continue,
        Hidden,
        Welcome,
        Finish
    }
}
