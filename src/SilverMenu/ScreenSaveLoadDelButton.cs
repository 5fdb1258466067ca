/*
 * Delete key whose BlockRemove only drops the given blocker from blockSet.
 */
using SilverMenu.Internal;

namespace SilverMenu
{
	public class ScreenSaveLoadDelButton : MenuButtonKey
	{
		public ScreenSaveLoadDelButton()
		{
		}

		public override void BlockRemove(object block)
		{
			this.blockSet.Remove(block);
		}
	}
}
