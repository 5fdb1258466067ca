using UnityEngine;
using System.Collections;

/// <summary>
/// Steps that chapter scripts share. Each one holds the script that calls it until it is done,
/// and returns a coroutine that ends then, so a coroutine can wait on it too.
/// </summary>
public class CommonScript : MonoBehaviour {

	/// <summary>
	/// Seconds a character takes to walk from one point to the other.
	/// </summary>
	private const float MOVE_TIME = 1f;

	/// <summary>
	/// Leaves the talk of a scene: unless keepMessage, the message window and its face close.
	/// </summary>
	public Coroutine Cmn_LeaveeChapter(bool keepMessage){
		MessageWindowManager.KeepOpen(keepMessage);
		return StartCoroutine(WaitMessageClose(keepMessage));
	}

	private IEnumerator WaitMessageClose(bool keepMessage){
		while(!keepMessage && MessageWindowManager.Instance.GetWindowBase().GetState() != FilmWindowBase.State.WINDOW_CLOSED){
			yield return null;
		}
	}

	/// <summary>
	/// Hands the talk over to another party of the story (its short name, "Tyo"): the talk shown
	/// now is left as by Cmn_LeaveeChapter, and the lines that follow open the window afresh. The
	/// lines stay in the chapter's own message data, which the scripts go on reading after it.
	/// </summary>
	public Coroutine Cmn_Chapter_Change(string chapter){
		return Cmn_LeaveeChapter(false);
	}

	/// <summary>
	/// Walks the character (the object group/name) from one point to the other. appear shows it
	/// before the walk, otherwise it is hidden after; wait holds the script until it arrives;
	/// warp puts it there at once.
	/// </summary>
	public Coroutine MoveCharacter(string group, string name, Vector3 from, Vector3 to, bool appear, bool wait, bool warp){
		int block = wait ? ScriptManager.SetBlock(true) : -1;
		return StartCoroutine(Move(GameObject.Find(group).transform.Find(name).gameObject, from, to, appear, warp, block));
	}

	private IEnumerator Move(GameObject chara, Vector3 from, Vector3 to, bool appear, bool warp, int block){
		chara.transform.position = from;
		if(appear){
			chara.SetActive(true);
		}
		for(float t = 0f; !warp && t < MOVE_TIME; t += Time.deltaTime){
			chara.transform.position = Vector3.Lerp(from, to, t / MOVE_TIME);
			yield return null;
		}
		chara.transform.position = to;
		if(!appear){
			chara.SetActive(false);
		}
		if(block != -1){
			ScriptManager.SetBlock(false, block);
		}
	}
}
