namespace SilverMenu.Internal
{
    /// <summary>
    /// Key of a MenuButtonKey. Each name is also the SilverInput button it answers to.
    /// The four top menu commands take the slots 0 to 3 and the four directions 10 to 13, so both
    /// sets map onto the up, right, down, left slots of a MenuFourButton modulo 10.
    /// </summary>
    public enum MenuButtonId
    {
        c = 0,
        i = 1,
        s = 2,
        m = 3,

        up = 10,
        right = 11,
        down = 12,
        left = 13,

        movemenuback = 20,
    }
}
