namespace Common
{
    /// <summary>
    /// WindowGeneric closed over int, the window the 3D stages show in, so scripts can call its
    /// static members through this short name.
    /// </summary>
    public class Window : WindowGeneric<int>
    {
    }
}
