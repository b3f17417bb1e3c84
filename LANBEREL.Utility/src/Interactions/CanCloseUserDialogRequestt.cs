namespace LANBEREL.Utility.Interactions
{
    /// <summary>
    /// Asks the view to show content that decides itself when the dialog closes: the dialog stays
    /// open until the content (an INotifyCanCloseChanged, such as a host of region views) reports
    /// CanCloseDialog.
    /// </summary>
    public class CanCloseUserDialogRequestt : UserDialogRequest
    {
    }
}
