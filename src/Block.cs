using UnityEngine;

/// <summary>
/// Blocks of the stage shown in the 3D window, by block number.
/// </summary>
public static class Block {

	/// <summary>
	/// Switches the block on, so it can be reached from then on.
	/// </summary>
	public static void Open(int blockNo){
		SolneVik.Window3DGeneric<int>.SceneSetBlockFlag(blockNo, true);
	}
}
