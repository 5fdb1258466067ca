/*
 * Plain data for settings menus: a selectable line of options, and a key paired with a chosen
 * option index.
 */
using UnityEngine;

namespace SilverMenu.Settings
{
    public struct OptionLine
    {
        public string id;
        public string label;
        public int curIndex;
        public Option[] options;

        /// <summary>
        /// curIndex starts at defaultIndex; the constructor does not check it against options.
        /// </summary>
        public OptionLine(string id, string label, Option[] options, int defaultIndex)
        {
            this.id = id;
            this.label = label;
            this.options = options;
            this.curIndex = defaultIndex;
        }
    }

    public struct OptionInfo
    {
        public string key;
        public int optionIndex;

        public OptionInfo(string key, int optionIndex)
        {
            this.key = key;
            this.optionIndex = optionIndex;
        }
    }
}
