using System.Collections;

public interface ISilverChapter
{
    /// <summary>
    /// Starts a chapter; callers hold an implementation and start it without knowing which chapter
    /// it is.
    /// </summary>
    void Launch();

    // The members below are implemented only by the chapters that have them; for the others these
    // defaults end at once and do nothing.

    IEnumerator ScriptMain() { yield break; }

    IEnumerator ScriptBranch(string ElementExec) { yield break; }

    IEnumerator ScriptContact(string ElementExec) { yield break; }

    IEnumerator ScriptMouse() { yield break; }

    IEnumerator MenuMain() { yield break; }

    IEnumerator MenuPassMain() { yield break; }

    IEnumerator MenuPassMain2() { yield break; }

    int SilverMain() { return 0; }

    void Reset() { }

    IEnumerator ScenarioThreadChapter(FUNC func) { yield break; }
}
