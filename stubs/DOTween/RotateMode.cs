// Stands in for DOTween (DG.Tweening): RotateMode, the way a rotation tween reads its value (the one mode the project uses).
namespace DG.Tweening
{
	public enum RotateMode
	{
		// The value is added to the start rotation, around the target's own axes.
		LocalAxisAdd,
	}
}
