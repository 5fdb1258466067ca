/*
 * Shows one tool's title and icon as a button in the implement strip. It keeps the tool's ToolInfo
 * for MenuImplement and the preferred size read from its LayoutElement at wake.
 */
using UnityEngine;
using UnityEngine.UI;

namespace SilverMenu.Internal
{
    public class MenuImplementTool : MenuButton<MenuImplementTool>
    {
        [SerializeField]
        Text itemTitle = null;

        [SerializeField]
        Image icon = null;

        MenuTool.ToolInfo toolInfo;

        Vector2 bounds;

        protected override void Awake()
        {
            base.Awake();
            // A LayoutElement on the same object is required; its preferred size is read once and
            // not updated afterwards.
            LayoutElement e = GetComponent<LayoutElement>();
            bounds = new Vector2(e.preferredWidth, e.preferredHeight);
        }

        public void SetData(MenuTool.ToolInfo toolInfo)
        {
            // SetData must be called before GetToolInfo is used; until then the stored info is
            // empty (default).
            this.toolInfo = toolInfo;
            itemTitle.text = toolInfo.title;
            icon.sprite = toolInfo.GetSprite();
        }

        public MenuTool.ToolInfo GetToolInfo()
        { return toolInfo; }

        public Vector2 GetBound()
        { return bounds; }
    }
}
