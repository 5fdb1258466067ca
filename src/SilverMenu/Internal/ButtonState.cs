namespace SilverMenu.Internal
{
    /// <summary>
    /// Whether a MenuButton takes input (Active) or is shown deactivated (Inactive).
    /// </summary>
    public enum ButtonState
    {
        Active,
        Inactive,
    }
}
