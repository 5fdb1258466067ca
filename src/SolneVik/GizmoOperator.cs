using System.Collections.Generic;

namespace SolneVik
{
	/// <summary>
	/// ギズモ管理
	/// Keeps the state of the stage's gizmos: which viewpoint symbols are shown, which of them are
	/// in focus (the point the current direction leads to), and which block events are selectable.
	/// </summary>
	public class GizmoOperator
	{
		//視点シンボルの表示
		private bool[] symbolDisp = new bool[0];
		//視点シンボルのフォーカス
		private bool[] symbolFocus = new bool[0];
		//選択できるブロックイベント
		private HashSet<int> selectableBlocks = new HashSet<int>();

		public void SetStageData(Stage.Data data)
		{
			// The symbols start as the stage data's viewpoint flags say, none in focus.
			int viewPointCount = data.viewPointData.Length;
			symbolDisp = new bool[viewPointCount];
			symbolFocus = new bool[viewPointCount];
			for (int i = 0; i < viewPointCount; i++) {
				symbolDisp[i] = data.GetViewPointData(i).flag != 0;
			}

			// A negative attr marks a block event as unselectable (see SceneSetBlockSelectable).
			selectableBlocks.Clear();
			for (int i = 0; i < data.blockEventData.Length; i++) {
				if (data.GetBlockEventData(i).attr >= 0) {
					selectableBlocks.Add(i);
				}
			}
		}

		public void AddBlock(int blockEventNo)
		{
			selectableBlocks.Add(blockEventNo);
		}

		public void RemoveBlock(int blockEventNo)
		{
			selectableBlocks.Remove(blockEventNo);
		}

		public void SetViewPointSymbolDisp(int viewPointNo, int flag)
		{
			symbolDisp[viewPointNo] = flag != 0;
		}

		//視点シンボルを出現させる
		public void ShowUp(int viewPointIndex)
		{
			symbolDisp[viewPointIndex] = true;
		}

		public void SetGizmoFocus(int viewPointIndex, bool flag)
		{
			symbolFocus[viewPointIndex] = flag;
		}

		public void SetGizmoAllFocus(bool flag)
		{
			for (int i = 0; i < symbolFocus.Length; i++) {
				symbolFocus[i] = flag;
			}
		}
	}
}
