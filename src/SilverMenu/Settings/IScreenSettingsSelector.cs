namespace SilverMenu.Settings
{
    /// <summary>
    /// The control an option line uses to pick one of its options (a row of buttons or a bar).
    /// </summary>
    public interface IScreenSettingsSelector
    {
        void Set(string id, Option[] optionList, System.Action<int> onSelect);
        void SetDefaultItem(int index);
        void MoveToIndex(int index);
        void BlockInputSet(object blocker);
        void BlockInputRemove(object blocker);
        void HideControlButtons(bool value);
        int GetCurrentItemIndex();
    }
}
