/*
 * Component asset holding a chapter's tool catalogue, read by MenuTool.LoadItemList.
 */
using UnityEngine;
using System.Xml.Serialization;

namespace SilverMenu {
    public class MenuToolList : MonoBehaviour {
        [SerializeField] public MenuTool.ToolList[] toolList = null;
    }
}
