namespace IXVEVO.UserInterface.CSI.ContentStrings
{
    /// <summary>
    /// The views' content strings. The views name it; their texts come from Resources.
    /// </summary>
    public class UIStrings
    {
    }
}
