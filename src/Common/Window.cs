namespace Common
{
    /// <summary>
    /// WindowGeneric closed over int, the window the 3D stages show in, so scripts can call its
    /// static members through this short name.
    /// </summary>
    public class Window : WindowGeneric<int>
    {
        /// <summary>
        /// The window states by the names the chapters give them: STATE_CLOSE is a closed window.
        /// </summary>
        public static class STATE
        {
            public const FilmWindowBase.State STATE_CLOSE = FilmWindowBase.State.WINDOW_CLOSED;
        }
    }
}
