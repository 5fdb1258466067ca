/// <summary>
/// Provides static dialog calls that open nothing here: the string prompt returns its default
/// value, setup does nothing, and the overlay reports itself inactive and not cancelled, with an
/// empty value.
/// </summary>
public class WebNativeDialog
{
    public static string OpenNativeStringDialog(string title, string defaultValue)
    {
        //Dummy
        return defaultValue;

    }
    public static void SetUpOverlayDialog(string title, string defaultValue, string okBtnText, string cancelBtnText)
    {
    }
    public static bool IsOverlayDialogActive()
    {
        //Dummy
        return false;
    }

    public static bool IsOverlayDialogCanceled()
    {
        //Dummy
        return false;
    }

    public static string GetOverlayDialogValue()
    {
        //Dummy
        return string.Empty;
    }
}
