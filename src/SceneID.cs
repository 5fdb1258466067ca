/// <summary>
/// Names a scene by its chapter's short name ("Spe") and its number in that chapter; two ids are
/// equal when both parts are.
/// </summary>
public struct SceneID {
	public string chapter;
	public int no;

	public SceneID(string _chapter, int _no){
		chapter = _chapter;
		no = _no;
	}

	public static bool operator ==(SceneID a, SceneID b){
		return a.chapter == b.chapter && a.no == b.no;
	}

	public static bool operator !=(SceneID a, SceneID b){
		return !(a == b);
	}

	public override bool Equals(object obj){
		return obj is SceneID && this == (SceneID)obj;
	}

	public override int GetHashCode(){
		return (chapter == null ? 0 : chapter.GetHashCode()) ^ no;
	}
}
