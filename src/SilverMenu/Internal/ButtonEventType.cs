namespace SilverMenu.Internal
{
    /// <summary>
    /// Events a MenuButton sends to its onButtonEvent listeners.
    /// </summary>
    public enum ButtonEventType
    {
        Down,
        Up,
        Execute,
        InFocus,
        OutFocus,
        /// <summary>Sent every frame while a scroll button is held.</summary>
        Pressed,
    }
}
